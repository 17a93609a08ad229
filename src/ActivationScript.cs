/*
 * Enables this object's CharacterBehaviour when activateObject is called, or when DeathOf's hp
 * reaches zero if ActivateOnDeath is set, then makes it panic one second later if
 * is_shooting_to_active is set.
 */
using UnityEngine;
using System.Collections;

public class ActivationScript : MonoBehaviour {

	public CharacterBehaviour[] alliesToActivate;
	public bool is_shooting_to_active=false;
	public bool ActivateOnDeath=false;
	public DamageManager DeathOf;

	public enum EnemyType
	{
		Soldier=0
	}

	public EnemyType Type;
	// Use this for initialization
	void Start () {

		if(ActivateOnDeath)
		{
			StartCoroutine("AcivateAfterDeath");
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator AcivateAfterDeath()
	{
		// Waits two seconds, then checks every 0.1 seconds; it keeps waiting for as long as
		// DeathOf.hp stays above zero.
		yield return new WaitForSeconds(2);
		while(DeathOf.hp>0)
		{
			yield return new WaitForSeconds(0.1f);
		}
		if(Type == EnemyType.Soldier)
		{
			ActivateSoldier();
		}
	}
	void ActivateSoldier()
	{
		GetComponent<CharacterBehaviour>().enabled=true;
		if(alliesToActivate!=null)
		{
			foreach(CharacterBehaviour eachAlly in alliesToActivate)
			{
				// Each listed ally gets this object's transform as its ShootingTarget.
				eachAlly.ShootingTarget=transform;
			}
		}
		Invoke("PanicOn",1.0f);
	}

	void PanicOn()
	{
		if(is_shooting_to_active)
		{
			GetComponent<CharacterBehaviour>().Panic();
		}
	}
	public void activateObject()
	{
		GetComponent<CharacterBehaviour>().enabled=true;
		Invoke("PanicOn",1.0f);
	}
}
