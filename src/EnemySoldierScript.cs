/*
 * Extends EnemyScript with soldier specifics: step and gunfire sounds, a squash-and-stretch recoil
 * on the gun, and a death sequence. On death it either swaps the animated model for a ragdoll
 * posed to match it or plays the base death animation, then spills blood at the part nearest
 * TransForBlood, adds kill bonus and kill statistics, and marks the soldier dead a second later.
 */
using UnityEngine;

public class EnemySoldierScript : EnemyScript
{
	public GameObject coloredExplosion;

	// Gun object
	public GameObject gunObject;
	private Vector3 baseGunScale;

	public AudioSource fireSound;

	public AudioSource stepsSound;

	public GameObject HeadArea;

	public GameObject RagdollModel;//To be instantiated at runtime on death instead of normal model
	public GameObject OriginalModel;//Set dis false at death and save the reference to ragdoll which is a SkinnedMeshRenderer

	private Vector3 ColoredExplosionHitPos;

	public Transform TransForBlood;//set on death as center of body where blood spill instantiates

	private bloodSpillScript spillScript;

	public void playStepSound()
	{
		Methods.playSound(stepsSound);	
	}
	
	public void onSoldierSpawnSAD(EnemyDO pData)
	{
		fireSound.Stop();
		HeadArea.SetActive (true);
		onSpawn (pData, null);
	}

	public void onSoldierSpawnPAB(EnemyDO pData, Transform et)
	{
		fireSound.Stop();
		HeadArea.SetActive (true);
		onSpawn (pData, et);
	}


	public override void OnStartingFire()
	{
		stepsSound.Stop();

		// Scale gun due to recoil
		baseGunScale = gunObject.transform.localScale;
	            if (animScript != null)
                        animScript.playAnim(ANIMSTATES.Infantry.FIRE);
	}

	/// <summary>
	/// Relies on OnStartingFire having stored baseGunScale; the gun is squashed to 0.7 of its width
	/// and 1.3 of its height and tweened back over 0.3 seconds, so a base of (1,1,1) starts at
	/// (0.7,1.3,1).
	/// </summary>
	public override void OnGunFired()
	{
		base.OnGunFired();
		Methods.playSound(fireSound);
		// Scale gun due to recoil
		gunObject.transform.localScale = new Vector3(baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);
		LeanTween.scale(gunObject, baseGunScale, 0.3f);
	}

	public override void setColoredExplosionPosition(Vector3 pos)
	{
		ColoredExplosionHitPos = pos;
	}

	public override void playDeathAnimation()
	{
		fireSound.Stop();

		// With a ragdoll the base death animation only runs for bikers; without one the base
		// animation always runs and blood follows after three seconds.
		if(RagdollModel != null)
		{
			AnimateRagdoll();
			if(isBiker)
			{
				base.playDeathAnimation();
			}
		}
		else
		{
			// For normal non-ragdoll objects
			Invoke ("bloodSpill", 3f);
			base.playDeathAnimation();
		}
	    HeadArea.SetActive(false);
		Constants.killBonus += Methods.getRandomNumber(5,7);
		// Civilians are never counted; others count only if they carry CharacterBehaviour or are
		// vehicles. The event names the level type, then the mission as Selected_Level minus one
		// (level 4 gives Mission3), left blank for Survival, then the running kill count.
		if(!isCivilian)
		{
			if(GetComponent<CharacterBehaviour>() || isVehical)
			{
				Constants.kill_count_soldier += 1;
				if(Constants.LevelType !=  null){
					Constants.LogGAEvent ( string.Format("{0}:Mission{1}:EnemyKilled{2}",Constants.LevelType, (!Constants.LevelType.Equals (Sniper3DLevelWindow.LevelType.Survival.ToString()))? (Constants.Selected_Level-1).ToString():string.Empty, Constants.kill_count_soldier));
				}
			}
		}
		if(SoundManager.GetInstance() != null)
        	SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_DEATH_1);

		if(animScript != null)
		{
			animScript.getAnimator.applyRootMotion = true;
	        animScript.playAnim(ANIMSTATES.Infantry.DEATH);
		}
		Invoke ("DeclareDead", 1f);
	}

	private void DeclareDead()
	{
		IsDead = true;
		IsAlive = false;
	}

	public void AnimateRagdoll()
	{
		Transform[] allParts = OriginalModel.GetComponentsInChildren<Transform>();
		
		// Instantiate ragdoll
		GameObject newDeadBody = Instantiate(RagdollModel, OriginalModel.transform.position, Quaternion.identity) as GameObject;
		newDeadBody.transform.parent = OriginalModel.transform.parent;

		Transform[] allParts2 = newDeadBody.GetComponentsInChildren<Transform>();

		// Except when Selected_Level minus one is 1, 3 or 9, the gun is moved to the grandparent
		// of this object and given physics so it drops free of the body.
		if(Constants.Selected_Level-1!=1 && Constants.Selected_Level-1!=3 && Constants.Selected_Level-1!=9 && gunObject)
		{
			gunObject.transform.parent = transform.parent.parent;
			Rigidbody gunRigid = gunObject.GetComponent<Rigidbody>();
			if(gunRigid)
			{
				gunObject.GetComponent<Rigidbody>().isKinematic = false;
				gunObject.GetComponent<Rigidbody>().useGravity = true;
			}
		}

		newDeadBody.transform.position = OriginalModel.transform.position;
		newDeadBody.transform.rotation = OriginalModel.transform.rotation;
		// Copies the pose bone by bone by matching transform names, so the ragdoll starts where
		// the animated body was; every pair is compared, costing parts times parts checks.
		foreach(Transform child in allParts)
		{			
			foreach(Transform child2 in allParts2)
			{
				if(child2.name.Equals(child.name))
				{		
					child2.position = child.position;
					child2.rotation = child.rotation;
				}
			}
		}
		
		OriginalModel.SetActive(false);
		
		Methods.playSound(deathSound);

		spillScript = GetComponent<bloodSpillScript>();

		Invoke ("bloodSpill", 0.1f);
		
		// The soldier object is destroyed 100 seconds after ragdolling.
		Invoke ("TimedDestroy", 100f);
	}

	private void bloodSpill()	// Blood
	{
		// maxDist starts as a 1000-unit cutoff and shrinks to each closer candidate, so the loop
		// ends on the transform nearest TransForBlood; if none is closer than 1000, TransForBlood
		// itself is used.
		float maxDist = 1000f;
		Transform nearestRigid = TransForBlood;

		spillScript = GetComponent<bloodSpillScript>();

		if(RagdollModel)
		{
			Rigidbody[] allRigid = GetComponentsInChildren<Rigidbody>();
			
			foreach(Rigidbody rig in allRigid)
			{
				if(rig != GetComponent<Rigidbody>() && TransForBlood && Vector3.Distance(rig.transform.position, TransForBlood.position) < maxDist)
				{
					nearestRigid = rig.transform;
					maxDist = Vector3.Distance(rig.transform.position, TransForBlood.position);
				}
			}

			if(spillScript != null)
			{
				spillScript.spillBlood(nearestRigid,2);
			}
		}
		else
		{
			if(spillScript != null)
			{
				Transform[] allTranforms = OriginalModel.GetComponentsInChildren<Transform>();
				foreach(Transform trans in allTranforms)
				{
					if(trans != transform && TransForBlood && Vector3.Distance(trans.transform.position, TransForBlood.position) < maxDist)
					{
						nearestRigid = trans.transform;
						maxDist = Vector3.Distance(trans.transform.position, TransForBlood.position);
					}
				}

				spillScript.spillBlood(nearestRigid,2);
			}
		}
	}


	private void TimedDestroy()
	{
		Destroy(gameObject);
	}  
}
