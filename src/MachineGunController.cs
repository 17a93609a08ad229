/*
 * Runs a countdown once the player presses Begin, filling a HUD bar and exploding the grenade when
 * it ends unless the operator has died. The operator-killed event and the health watch both stop
 * firing and set isOperatorAlive false, which ends the countdown early. Firing starts only on the
 * first trigger entry by a character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MachineGunController : MonoBehaviour
{
	public float time;
	public GameObject granade;
	private Animator anim;
	public DamageManager damageManager;
	private  bool firstTime = true;
	private bool isOperatorAlive = true;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(TimedExplosion());
		anim = GetComponent<Animator> ();
		if (GameObject.FindGameObjectWithTag ("MachineGun")) {
			GameObject.FindGameObjectWithTag ("MachineGun").SetActive (false);	
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnEnable()
	{
		DamageManager.OnMachineGunOperatorKilled+= stopMachineGunFire;
	}

	void OnDisable()
	{
		DamageManager.OnMachineGunOperatorKilled-= stopMachineGunFire;
	}

	IEnumerator TimedExplosion()
	{
		//Wait until the BEGIN! button has been pressed
		while(!Constants.BeginPressed)
		{
			yield return new WaitForSeconds(0.5f);
		}
		
        Image ExplosionBar = GameManager.Instance.hudScript.getCarExplosionBar();

		ExplosionBar.transform.parent.gameObject.SetActive(true);

		float tempTime = 1f;
		yield return new WaitForSeconds (1f);
		// The counter starts at one after a one-second wait and gains 0.1 every 0.1 seconds; the
		// bar is only updated past 3, so with time 10 it first shows 0.31.
		while(tempTime < time && isOperatorAlive)
		{
			tempTime += 0.1f;
			yield return new WaitForSeconds(0.1f);
			if(tempTime > 3)
            {
				ExplosionBar.fillAmount = tempTime / time;
            }
		}

		if (isOperatorAlive) 
        {
			granade.SetActive (true);
			granade.GetComponent<ProjectileMotion>().Explode();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponentInParent<CharacterBehaviour> () && firstTime) 
        {
			firstTime = false;
			StartCoroutine(MachineGunFire());
			if(GetComponent<AudioSource>())
            {
				GetComponent<AudioSource>().Play();
			}

			StartCoroutine("StopSoundIfShooterDead");
		}
	}

	IEnumerator StopSoundIfShooterDead()
	{
		// Polled every frame until health runs out, a kill shot starts or the game ends; any of
		// these silences the gun and stops its fire.
		while(damageManager.hp > 0)
		{
			if(Constants.KillShotActive || Constants.isGameOver)
				break;

			yield return new WaitForEndOfFrame();
		}
		if(GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().enabled = false;
		}
		stopMachineGunFire();
	}

	IEnumerator MachineGunFire () 
	{
		yield return new WaitForSeconds (1.5f);
		anim.SetInteger ("State", 1);
	}
	void stopMachineGunFire()
	{
		isOperatorAlive = false;
		anim.SetInteger ("State", 0);
	}
}
