/*
 * Health of a character (enemy, civilian, hostage, multiplayer bot). hp above zero means alive.
 * ApplyDamage (either form; the hit's velocity and distance change nothing here) is any harm;
 * the player's own bullets and barrels come through TakeDamage(damage, true), so a dead civilian
 * tells whether the player killed it. At the first drop to zero the character dies: its agent
 * stops, its Animator plays a death state (the head-shot one after a Hit_Head kill), its
 * colliders stop taking shots, its CharacterBehaviour stops shooting, and the events for its role
 * are raised once: OnCivilianKilled for a civilian (Constants.IsKilledByPlayer says whether the
 * player's bullet did it), otherwise OnEnemyKilled plus OnSpecialEnemyKilled and/or
 * OnMachineGunOperatorKilled when it has those roles. In multiplayer a dead bot loses this
 * component, which is how the bots tell the living from the dead.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class DamageManager : MonoBehaviour
{
	public static event Action OnEnemyKilled;
	public static event Action OnSpecialEnemyKilled;
	public static event Action OnCivilianKilled;
	public static event Action OnMachineGunOperatorKilled;

	public int hp = 100;
	public bool isCivilian;
	[HideInInspector]
	public bool isSpecialEnemy;
	[HideInInspector]
	public bool isMachinegunOperator;
	// Set by Hit_Head when the bullet being applied is a killing head shot.
	[HideInInspector]
	public bool HeadShot;

	void Start ()
	{
		// Mission marks civilians on their CharacterBehaviour.
		CharacterBehaviour character = GetComponent<CharacterBehaviour> ();
		if (character && character.isCivilian)
			isCivilian = true;
	}

	public bool WillDie (int damage)
	{
		return hp > 0 && damage >= hp;
	}

	public void ApplyDamage (int damage, Vector3 velocity)
	{
		TakeDamage (damage, false);
	}

	public void ApplyDamage (int damage, Vector3 velocity, float distance)
	{
		TakeDamage (damage, false);
	}

	public void DamageMultiplayerBotsMirrors (int damage, string attackerName)
	{
		if (hp > 0 && WillDie (damage))
			Debug.Log (attackerName + " killed " + name);
		TakeDamage (damage, false);
	}

	public void TakeDamage (int damage, bool byPlayer)
	{
		if (hp <= 0)
			return;
		hp = Mathf.Max (0, hp - damage);
		if (hp == 0)
			Die (byPlayer);
		HeadShot = false;
	}

	void Die (bool byPlayer)
	{
		NavMeshAgent agent = GetComponent<NavMeshAgent> ();
		if (agent)
			agent.enabled = false;
		Animator animator = GetComponentInChildren<Animator> ();
		if (animator)
			animator.SetInteger ("State", (int)(HeadShot ? ANIMATIONSTATES.Infantry.DEATHFROMFROMHEADSHOT : ANIMATIONSTATES.Infantry.DEATH));
		foreach (Collider c in GetComponentsInChildren<Collider> ())
			c.enabled = false;
		CharacterBehaviour character = GetComponent<CharacterBehaviour> ();
		if (character) {
			character.isShooting = false;
			character.canShoot = false;
		}
		// The body the kill-shot camera turns to.
		Constants.RagdollGameobject = gameObject;
		if (isCivilian) {
			Constants.IsKilledByPlayer = byPlayer;
			if (OnCivilianKilled != null)
				OnCivilianKilled ();
		} else {
			if (byPlayer && Constants.isMultiplayerMode)
				Constants.MatchTotalKills++;
			if (OnEnemyKilled != null)
				OnEnemyKilled ();
			if (isSpecialEnemy && OnSpecialEnemyKilled != null)
				OnSpecialEnemyKilled ();
			if (isMachinegunOperator && OnMachineGunOperatorKilled != null)
				OnMachineGunOperatorKilled ();
		}
		if (Constants.isMultiplayerMode)
			Destroy (this);
	}
}
