/*
 * Describes a waypoint: the Anim to play there, the Transition used to arrive and how long to
 * stay. Enum members are sequential integers from 0, and Unity stores enum fields as those
 * integers. Inserting or reordering entries therefore changes which member saved fields and int
 * casts refer to.
 */
using UnityEngine;

public class Point : MonoBehaviour {

	public enum Anim
	{
		/// <summary>
		/// IDLE is 0, so a newly added Point plays IDLE until set otherwise.
		/// </summary>
		IDLE,
		ARGUE,
		ANGRYMODE,
		WAVE,
		POINT,
		TALK,
		SHRUG,
		HEADBUTT,
		PUNCHUPPERCUT,
		SNACHPURSE,
		HITPUNCHKICK,
		STAB,
		HITTOFACE,
		HITREACTION,
		DEATH,
		HOSTAGE,
		DUCK,
		CONVERSATION,
		SCARED,
		GolfShot,
		SIT,
		DANCE,
		DUCKDUEFEAR,
		HOSTAGEREACTION,
		AIM,
		SHOOT,
		HandShake,
		BriefCasePick,
		BOMBPLANT,
		CHECKMAKEUP,
		TAKECOVER,
		HIDE,
		KISS,
		TAKELIFT,
		LOOKAROUND,
		IDLEWITHGUN,
		PUTBRIEFCASE,
		LOCKPICK,
		DEADBODY,
		FEMALEAIM,
		IDLELOOKAROUND,
		HandsBehindHeadHostage,
		ZOMBIEEATING,
		SitAndFire,
		SitAndReload,
		HoldingBottle,
		DancingWithBottleOnHead,
		BottleOnHead,
		DrinkingStill,
		BottleHitReaction,
		ThrowBottle,
		DrinkingBottle,
		MakeTorch,
		PourBottle,
		Dance1,
		Dance2,
		Dance3,
		CrouchIdle,
		EnemyReload,
		ShootUp,
		IdleRadioGuy,
		WalkieTalkieRadioGuy,
		StandingAimSniper,
		SittingAimSniper,
		StandingFireSniper,
		PointingGun,
		MG42Fire,
		MG42SitOn,
		Boss1Fire,
		MGBoss2Fire,
		MGBoss2Idle,
		SniperLyingFlat,
		Boss3PistolFire,
		SniperUpwardsFire,
		
	}

	public enum Transition
	{
		/// <summary>
		/// Likewise, MALEWALK is the default arrival Transition.
		/// </summary>
		MALEWALK,
		MALERUN,
		FEMALEWALK,
		FEMALERUN,
		FREAKOUT,
		CAUTIOUSWALK,
		CLIMBING,
		SNEAK,
		BriefCaseWalk,
		DRAGBODY,
		FATMANWALK,
		THIEFWALK,
		WALKONROPE,
		DRUNKWALK,
		WalkRadioGuy,
		AlertWalkRadioGuy,
		RunRadioGuy,
		HoldUpGun,
		MGBossWalk,
		MGBossCrouchWalk,

	}

	public Anim PlayAnimation;
	public Transition ArrivePointAnim;
	public float stayTime = 3;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnDrawGizmos()
	{
	}
}
