/*
 * Holds handler methods invoked by name on a character. They push the target's Animator into a hit
 * reaction, play weapon sounds through the SoundManager singleton, trigger a child muzzle flash or
 * launch a child ProjectileMotion. The target Animator is looked up once in Start from
 * prisonerScript.enemyTarget, and the hit handlers rely on that lookup having found one.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour
{
	public CharacterBehaviour prisonerScript;
	public bool is_Not_AnimateTarget;
	Animator TargetAnimator;
	int randomizeFactor;


	// Use this for initialization
	void Start ()
	{
		if (prisonerScript && prisonerScript.enemyTarget != null)
			TargetAnimator = prisonerScript.enemyTarget.GetComponentInChildren<Animator> ();
	}

	GameObject muzzleAnim;

	// Update is called once per frame
	void Update ()
	{
	}

	//Control the State who's being animated
	void HitToFace ()
	{
		// is_Not_AnimateTarget lets only this handler skip the reaction; HitFromFront and UpperCut
		// have no such switch.
		if (!is_Not_AnimateTarget)
			TargetAnimator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.HITREACTION);
	}

	void HitFromFront ()
	{
		TargetAnimator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.HITREACTION);
	}

	void UpperCut ()
	{
		TargetAnimator.SetInteger ("State", (int)ANIMATIONSTATES.Infantry.HITREACTION);
	}

	void BeingStrangled(){
	}

	public void PlayFireSound(){
		// Only this sound handler stops its clip before playing it; the others only call Play.
		if (SoundManager.GetInstance ()) {
			SoundManager.GetInstance().StopSound(SoundManager.Sound.FireSound);
			SoundManager.GetInstance ().Play (SoundManager.Sound.FireSound);
		}
	}
	void NewEvent(){
	}
	public void ChangeAnimDelay(){
	}
	public void ThrowBottle(){

		GetComponentInChildren<ProjectileMotion> ().Animate ();

	}


	public void PlayBarretM99RaiseSound()
	{
		if (SoundManager.GetInstance ()) {
			SoundManager.GetInstance ().Play (SoundManager.Sound.BARRETTM99RAISE);
		}
	}

	public void PlaySniperFireSound()
	{
		if (SoundManager.GetInstance ()) {
			SoundManager.GetInstance ().Play (SoundManager.Sound.SNIPERFIRE);
		}
	}
	void GoToIdle()
	{		
		// Unlike the hit handlers, this drives the Animator on this object, not on the target.
		GetComponent<Animator> ().SetInteger ("State", (int)ANIMATIONSTATES.Infantry.IDLE);
	}

	void GoToScared()
	{		
	}

	public void playFireSounddd()
	{
	}

	public void EnemyMuzzleFlash()
	{		
		// The muzzle object is found on first use and cached in muzzleAnim; while no
		// MuzzleAnimationScript child exists, the search repeats on every call.
		if(!muzzleAnim && GetComponentInChildren<MuzzleAnimationScript> ()){
			
			muzzleAnim = GetComponentInChildren<MuzzleAnimationScript>().gameObject;
		}

		if (muzzleAnim) {

			muzzleAnim.GetComponent<MuzzleAnimationScript>().AnimateMuzzleEnemy();
		}
	}
	public void PlayMachineGunSound(){
		if (SoundManager.GetInstance ()) {
			SoundManager.GetInstance ().Play(SoundManager.Sound.MACHINEGUNFIRE);
		}
	}

}
