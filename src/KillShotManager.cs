/*
 * Runs the slow-motion kill shot for a final target. playKillShot raycasts along the FPS camera
 * and, for the last enemy unit or for a target flagged earlier by isFinalBarrelInAim or
 * FinalSpecialEnemy, freezes the enemy and hides the HUD, the hands and the player cameras. It
 * then starts killShot, which slows time, tweens the bullet model to the hit point, fires the gun,
 * applies damage and ends in followBody turning the camera toward the ragdoll. playEnemyKillShot
 * runs a mirrored sequence aimed at the local player's head, and the aim checks share the hit
 * field with both sequences.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

public class KillShotManager : MonoBehaviour
{
	/// <summary>
	/// Moved by the tween; its child named "Fire Burst" is reparented to the bullet's parent at
	/// fire time, so it no longer follows the bullet.
	/// </summary>
	public GameObject killShotBullet;
	public GameObject bulletModel,ArmorPiercerBulletModel;
	public Animation killShotCamera;
	public Camera killShotCameraView;
	public Camera GunViewCam;
	public Camera PlayerCam;
	/// <summary>
	/// Played in order through killShotSoundsIndex, which advances by one per sound and is not
	/// reset here; one run of either coroutine plays three sounds, entries 0, 1 and 2 on the first
	/// run.
	/// </summary>
	public AudioSource[] killShotSounds;
	int killShotSoundsIndex = 0;
	/// <summary>
	/// Both coroutines play entry 0 only.
	/// </summary>
	private string[] KillShotAnimations = new[] { "KillshotCamera", "KillshotCamera", "KillshotCamera2", "ZoomedKillshotCamera", "KillshotCamera 1", "KillshotCamera 2" };
	/// <summary>
	/// Indexed by GunHanddle.GunIndex, so it needs an entry for every gun index; the bullet and
	/// muzzle start at the selected gun's point.
	/// </summary>
	public GameObject[] EmitPoints;
	public AudioSource PlayerAudio;
	public MuzzleAnimationScript muzzleAnim;
	public CameraMotionBlur motionBlur;
	public GameObject PlayerModel;
	public GameObject[] gunHandsModel;
    public GameObject playerHead;
    /// <summary>
    /// Written by every raycast method; projectBlood reads whatever point the latest raycast
    /// stored.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// Limits the PlayKillshotForTesting trigger in Update to a single call.
    /// </summary>
    bool IsFirstTime = true;
    Animator enemyAnim;
    int index;
    GameObject enemy;
    DamageManager damageManager;
    public bool PlayKillshotForTesting;
    /// <summary>
    /// Set by isFinalBarrelInAim and FinalSpecialEnemy, then read and cleared by playKillShot; they
    /// let a kill shot start even when more than one enemy unit remains.
    /// </summary>
    bool isFinalBarrel = false, isFinalSpecialEnemy = false;
	bool DuplicateOfArmorPierceringCheck = false;

    SkinnedMeshRenderer PlayerFullBodyTexture;
    VehicleSoundsManager vehicleSoundManager;
    [HideInInspector]
    public GameObject TargetPlayer;
    /// <summary>
    /// Keeps the last computed value between calls; getExpectedDamage returns it unchanged when its
    /// checks fail.
    /// </summary>
    int ExpectedDamage;

    // Use this for initialization
    void Start ()
	{
        // May be null; it is checked before the truck sound is stopped.
        vehicleSoundManager = FindObjectOfType<VehicleSoundsManager>();
		index = GetComponent<GunHanddle> ().GunIndex;
		// The first SkinnedMeshRenderer under this object is hidden here and shown again when a
		// kill shot starts.
		PlayerFullBodyTexture = GetComponentInChildren<SkinnedMeshRenderer>();
		if(PlayerFullBodyTexture)
			PlayerFullBodyTexture.enabled = false;

        Methods.LogString("Kill Shot Manager BulletDamage");
        // Sets the global bullet damage from the selected gun's Damage attribute, rounded to the
        // nearest integer.
        Constants.BulletDamage = Mathf.RoundToInt (SingeltonBase<GunInfoManager>.Instance.GetSelectedGunAttributeValueByAttributeId(true, (int)GunShopController.GunAttributes.Damage));

	}

	// Update is called once per frame
	void Update ()
	{
		// Draws the aim ray 1000 units long in the Scene view each frame; it has no gameplay
		// effect.
		Debug.DrawRay (GetComponent<FPSController>().FPSCamera.transform.position, GetComponent<FPSController>().FPSCamera.transform.forward * 1000, Color.green);

        // The first Update with the flag set calls playKillShot once; the kill shot still starts
        // only if its own raycast conditions hold.
        if (PlayKillshotForTesting)
            if(IsFirstTime)
            {
                IsFirstTime = false;
                playKillShot();
                
                return;
            }

        
	}

	
	/// <summary>
	/// Shows the third-person model with its animator on unscaled time, so it keeps animating while
	/// the kill shot drops Time.timeScale to 0.07 and 0.05, then hides the hands and has
	/// PlayerNetworkObjectManager reparent the guns.
	/// </summary>
	void replacePlayerModel ()
	{
		PlayerModel.SetActive (true);
		PlayerModel.GetComponentInChildren<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;

		DisableHands ();

		PlayerNetworkObjectManager pno = GetComponent<PlayerNetworkObjectManager> ();
		pno.setGunsParent ();
	}

	public void DisableHands ()
	{
		for (int i = 0; i < gunHandsModel.Length; i++) {
			if (gunHandsModel [i] != null) {
				gunHandsModel [i].SetActive (false);
			}
		}
	}


    /// <summary>
    /// Acts on the local player's KillShotManager found through GameManager rather than on this
    /// instance, so the player's hands are hidden whichever manager it is called on.
    /// </summary>
    public void DisableEnemyHands()
    {

        KillShotManager killshotManger = GameManager.Instance.fpsController.GetComponent<KillShotManager>();
        
        for (int i = 0; i < killshotManger.gunHandsModel.Length; i++)
        {
            if (killshotManger.gunHandsModel[i] != null)
            {
                killshotManger.gunHandsModel[i].SetActive(false);
            }
        }
    }


	public void playKillShot ()
	{
		// The armor-piercing flag picks the bullet model; killShot hides the same model at impact
		// by checking the flag again.
		if (Constants.isArmorPiercingOn) {
			ArmorPiercerBulletModel.SetActive (true);
		} else {
			bulletModel.SetActive (true);
		}
		if (SoundManager.GetInstance ())
			SoundManager.GetInstance ().StopSound (SoundManager.Sound.PANIC_BG);
		index = GetComponent<GunHanddle> ().GunIndex;
		// The model swap happens only in multiplayer and not during the PvP tutorial.
		if (PlayerModel != null && Constants.isMultiplayerMode && !Constants.pvpTutorialPlaying) {
			replacePlayerModel ();
		}



		if (Physics.Raycast (GetComponent<FPSController>().FPSCamera.transform.position, GetComponent<FPSController>().FPSCamera.transform.forward, out hit))
		{
			// Eligible when this is the last enemy unit, or when a final barrel or final special
			// enemy was flagged beforehand.
			if (LMC.g_enemyUnitsRemaining == 1 || isFinalBarrel || isFinalSpecialEnemy) {

                // isFinalBarrel alone passes this test because isFinalBarrelInAim also accepts a
                // collider tagged "barrel".
                if (hit.collider.tag.Equals ("enemy") || hit.collider.tag.Equals("TutorialEnemy") || hit.collider.tag.Equals ("FinalBarrel")||isFinalBarrel)
                {

                    if (vehicleSoundManager)
                        vehicleSoundManager.stopTruckSound();

                    // Clearing the flags means a later shot needs a fresh aim check to qualify
                    // this way.
                    isFinalSpecialEnemy = false; isFinalBarrel = false;
                    if (Constants.isMultiplayerMode) {
						Constants.MatchesWon++;
						Methods.LogString ("playKillShot called: MatchesWon++:" + Constants.MatchesWon);
					}

					// Disabling the NavMeshAgent stops the enemy's navigation during the
					// slow-motion sequence.
					NavMeshAgent nma = hit.collider.gameObject.GetComponentInParent<NavMeshAgent> ();
					if (nma) {
						nma.enabled = false;
					}
					
					// Uses the animator that CharacterBehaviour exposes and falls back to any
					// parent Animator; speed 0 freezes the pose until killShot sets it back to 1.
					CharacterBehaviour cb = hit.collider.GetComponentInParent<CharacterBehaviour> ();
					if (cb) {
						enemyAnim = cb.animator;
					}
					if (enemyAnim == null)
						enemyAnim = hit.collider.GetComponentInParent<Animator> ();
					if (enemyAnim){
						enemyAnim.speed = 0;
					}
					// enemy is assigned only when a CharacterBehaviour is found; otherwise it
					// keeps its previous value.
					CharacterBehaviour c = hit.collider.GetComponentInParent<CharacterBehaviour> ();
					if (c)
						enemy = c.gameObject;
					
					// Kept for ForceDamage, which applies the kill damage after the bullet
					// arrives.
					damageManager = hit.collider.gameObject.GetComponentInParent<DamageManager> ();
					
					GameManager.Instance.hudScript.hudItems.SetActive (false);
					GameManager.Instance.hudScript.gameItems.SetActive (false);
					if (TutorialActivator.Instance && TutorialActivator.Instance.TutorialManager)
						TutorialActivator.Instance.TutorialManager.DisableAll ();
					
					if (PlayerFullBodyTexture) {
						PlayerFullBodyTexture.enabled = true;
					}
					DisableHands ();
					killShotBullet.SetActive (true);
					// With GunViewCam and PlayerCam off, the kill-shot camera is left to show the
					// sequence.
					GunViewCam.enabled = false;
					PlayerCam.enabled = false;
					StartCoroutine (killShot (hit));
				}




			}


		} 

	}

    /// <summary>
    /// Mirrors playKillShot with the local player as the target. A loss is counted in multiplayer
    /// before the remaining-unit check, so it is counted even when the sequence does not start.
    /// </summary>
    public void playEnemyKillShot()
    {
        if (Constants.isMultiplayerMode)
        {
            Constants.MatchesLost++;
            Methods.LogString("playEnemyKillShot called: MatchesLost++:" + Constants.MatchesLost);

        }

        if (SoundManager.GetInstance())
            SoundManager.GetInstance().StopSound(SoundManager.Sound.PANIC_BG);
        index = GetComponent<GunHanddle>().GunIndex;

        enablePlayerBody();       

        TargetPlayer = GameManager.Instance.fpsController.gameObject;

        Methods.LogString("playEnemyKillShot called: Before raycast Condition:g_enemyUnitsRemaining:" + LMC.g_enemyUnitsRemaining);

        if (LMC.g_enemyUnitsRemaining == 1)
        {
            Methods.LogString("playEnemyKillShot called: Inside raycast Condition:g_enemyUnitsRemaining:" + LMC.g_enemyUnitsRemaining);
            // Turns this object toward the player's head, the point the bullet later tweens to.
            transform.LookAt(TargetPlayer.GetComponent<KillShotManager>().playerHead.transform);

            // Here damageManager is the player's, so the coroutine's 1000 damage lands on the
            // player.
            damageManager = GameManager.Instance.fpsController.GetComponentInChildren<DamageManager>();

            GameManager.Instance.hudScript.hudItems.SetActive(false);
            GameManager.Instance.hudScript.gameItems.SetActive(false);

            killShotBullet.SetActive(true);
            TargetPlayer.GetComponent<KillShotManager>().GunViewCam.enabled = false;
            TargetPlayer.GetComponent<KillShotManager>().PlayerCam.enabled = false;

            TargetPlayer.GetComponent<PlayerNetworkObjectManager>().setGunsParent();

            StartCoroutine(killShotForMultiplayerEnemy());
        }   
    }


	/// <summary>
	/// Predicts a kill only for the last enemy unit tagged enemy or TutorialEnemy: AS_BulletHiter
	/// computes damage from the hit and FPSmain's position, DamageManager.WillDie judges it, and
	/// civilians always yield false. It also updates the shared hit and ExpectedDamage.
	/// </summary>
	public bool WillEnemyDie ()
	{
        bool WillEnemyDie = false;
		if (Physics.Raycast (GetComponent<FPSController>().FPSCamera.transform.position, GetComponent<FPSController>().FPSCamera.transform.forward, out hit)) {
			if (LMC.g_enemyUnitsRemaining == 1) {
				if (hit.collider.tag.Equals ("enemy")||hit.collider.tag.Equals ("TutorialEnemy")) {

					ExpectedDamage = hit.collider.GetComponentInParent<AS_BulletHiter> ().
													GetExpectedDamage(hit,GetComponent<FPSController>().FPSmain.transform.position);
					DamageManager damageManager = hit.collider.GetComponentInParent<DamageManager> ();
                    WillEnemyDie =  damageManager.WillDie (ExpectedDamage);
                    Methods.LogString("WillEnemyDie:ExpectedDamage:"+ WillEnemyDie +":"+ExpectedDamage
                    );
                    if (damageManager.isCivilian)
                        WillEnemyDie = false;

				}
			}
		}
        Methods.LogString("WillEnemyDie:Check:" + WillEnemyDie
                   );
        if (WillEnemyDie)
            return true;

		
		return false;

	}

    /// <summary>
    /// Spawns the projector at the shared hit point using the prefab's own rotation; the instance
    /// is not kept.
    /// </summary>
    public void projectBlood()
    {
        if (bloodProjector)
        {
            GameObject g =Instantiate(bloodProjector, hit.point, bloodProjector.transform.rotation) as GameObject;
        }
    }

    /// <summary>
    /// Uses the same eligibility as WillEnemyDie without the death or civilian checks; on a miss it
    /// returns the previous ExpectedDamage, zero before any success.
    /// </summary>
    public int getExpectedDamage()
    {
        if (Physics.Raycast(GetComponent<FPSController>().FPSCamera.transform.position, GetComponent<FPSController>().FPSCamera.transform.forward, out hit))
        {
            if (LMC.g_enemyUnitsRemaining == 1) {

                if (hit.collider.tag.Equals("enemy") || hit.collider.tag.Equals("TutorialEnemy"))
                {
                    ExpectedDamage = hit.collider.GetComponentInParent<AS_BulletHiter>().
                        GetExpectedDamage(hit, GetComponent<FPSController>().FPSmain.transform.position);
                }
            }
        }
        return ExpectedDamage;
    }

	/// <summary>
	/// Hides the gameplay tutorial only on the zoom-in-shoot or slow-motion tutorial level, and
	/// only while that tutorial has not been completed.
	/// </summary>
	void disableTutorialsForKillShot ()
	{
		if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum) {
			if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2 ()) {
				FindObjectOfType<Sniper3DGameplayTutorialManager> ().DisableAll ();
			}
		}

		if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum) {
			if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3 ()) {
				FindObjectOfType<Sniper3DGameplayTutorialManager> ().DisableAll ();
			}
		}

	}

    IEnumerator killShot (RaycastHit hit)
	{
        PlayerAudio.enabled = true;
		if (FindObjectOfType<Sniper3DGameplayTutorialManager> ()) {
			FindObjectOfType<Sniper3DGameplayTutorialManager> ().gameObject.SetActive (false);
		}
		GameManager.Instance.drag.enabled = false;
		Constants.KillShotActive = true;
		if (SoundManager.GetInstance ()) {
			SoundManager.GetInstance ().StopSound (SoundManager.Sound.BG_MUSIC2);
		}
		if (SoundManager.GetInstance ()) {
			SoundManager.GetInstance ().StopSound (SoundManager.Sound.HARBOUR_AMBIENCE);
		}
		// The bullet starts at the selected gun's emit point.
		killShotBullet.transform.position = EmitPoints [GetComponent<GunHanddle> ().GunIndex].transform.position;
		
		Constants.DontPause = true;
		// At timeScale 0.07 the scaled waits stretch in real time: the WaitForSeconds(0.15) below
		// lasts about 2.1 real seconds.
		Time.timeScale = 0.07f;
		muzzleAnim.animateMuzzle ();
		Vector3 pos = new Vector3 (hit.point.x, hit.point.y, hit.point.z);
		Vector3 origPos = killShotBullet.transform.position;
		
		killShotCamera.Play (KillShotAnimations [0]);
		// Started by name so StopCoroutine with the same string can end it once the bullet is
		// released.
		StartCoroutine ("setBulletPositionForKillShot");
		
		Transform fireBurst = killShotBullet.transform.Find ("Fire Burst");
		fireBurst.parent = killShotBullet.transform.parent;
		if (PlayerAudio) {
			killShotSounds [killShotSoundsIndex].Play ();
			killShotSoundsIndex++;
		}
		yield return new WaitForSeconds (0.15f);
		if (PlayerAudio) {
			killShotSounds [killShotSoundsIndex].Play ();
			killShotSoundsIndex++;
		}
		// Slows the world further to 0.05 while the bullet flies.
		Time.timeScale = 0.05f;
		StopCoroutine ("setBulletPositionForKillShot");
		// With estimated time the tween's 6 seconds run in real time regardless of timeScale;
		// easeInQuad starts slow and speeds up toward the hit point.
		LeanTween.move (killShotBullet, pos, 6.0f).setEase (LeanTweenType.easeInQuad).setOnComplete (killShotAnimFinish).setUseEstimatedTime (true);
		
		// 0.002 scaled seconds at timeScale 0.05 is about 0.04 real seconds.
		yield return new WaitForSeconds (0.002f);
		killShotBullet.SetActive (true);
		
		float OneThirdDistance = Vector3.Distance (killShotBullet.transform.position, pos) / 3;
		// Polls each frame until the bullet is within 0.3 units of the hit point; the tween ends
		// at that point.
		while (Vector3.Distance (killShotBullet.transform.position, pos) > 0.3f) {
			yield return null;
		}
		LeanTween.cancel (killShotBullet);
		LeanTween.move (killShotBullet, pos, 8.0f).setEase (LeanTweenType.easeInQuad).setOnComplete (killShotAnimFinish).setUseEstimatedTime (true);
		LeanTween.cancel (killShotBullet);
		// Normal time resumes before the real shot and the damage.
		Time.timeScale = 1.0f;
		yield return new WaitForSeconds (0.1f);
		// The gun's real Shoot runs once the visual bullet has arrived; ForceDamage follows 0.1
		// game seconds later.
		GetComponent<GunHanddle> ().CurrentGun.Shoot ();
		Invoke ("ForceDamage", 0.1f);

		// Any object tagged FinalBarrel explodes here, whatever the target was.
		if (GameObject.FindGameObjectWithTag ("FinalBarrel")) {
			GameObject.FindGameObjectWithTag ("FinalBarrel").GetComponent<ProjectileMotion> ().Explode ();
		}
		if (enemyAnim){
			enemyAnim.speed = 1;
		}
		if (Constants.isArmorPiercingOn) {
			ArmorPiercerBulletModel.SetActive (false);
		} else {
			bulletModel.SetActive (false);
		}
		yield return new WaitForSeconds (0.7f);
		if (PlayerAudio) {
			killShotSounds [killShotSoundsIndex].Play ();
			killShotSoundsIndex++;
		}

		// Camera shake starts only after the impact sounds.
		GetComponentInChildren<CameraShake> ().enabled = true;

        projectBlood();
		Time.timeScale = 1.0f;
		Constants.DontPause = false;


		yield return new WaitForSeconds (0.1f);
		if (enemyAnim)
			enemyAnim.speed = 1;

		// Started by name; followBody takes over the camera after the impact.
		StartCoroutine ("followBody");
    }
	
	/// <summary>
	/// Loops until stopped, keeping the bullet and the muzzle on the moving emit point every frame.
	/// </summary>
	IEnumerator setBulletPositionForKillShot ()
	{
		while (true) {
			killShotBullet.transform.position = EmitPoints [GetComponent<GunHanddle> ().GunIndex].transform.position;
			muzzleAnim.gameObject.transform.position = EmitPoints [GetComponent<GunHanddle> ().GunIndex].transform.position;
			yield return new WaitForEndOfFrame ();
		}
	}
	
	/// <summary>
	/// Applies a fixed 1000 damage, with a zero vector and 0 for the last argument, instead of the
	/// predicted damage.
	/// </summary>
	void ForceDamage ()
	{
		if (damageManager)
			damageManager.ApplyDamage (1000, Vector3.zero, 0.0f);
	}



	/// <summary>
	/// Follows killShot's timeline with the player's head as target, but plays the fire sound at
	/// the start, tweens over 3 real seconds, applies damage directly without Invoke, and skips the
	/// barrel explosion, blood, camera shake and emit-point tracking.
	/// </summary>
	IEnumerator killShotForMultiplayerEnemy ()
	{
        Methods.LogString("playEnemyKillShot called: Inside killShotForMultiplayerEnemy");

        PlayerAudio.enabled = true;
       
        if (FindObjectOfType<Sniper3DGameplayTutorialManager>())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().gameObject.SetActive(false);
        }
        GameManager.Instance.drag.enabled = false;
        Constants.KillShotActive = true;
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
        }
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.HARBOUR_AMBIENCE);
            SoundManager.GetInstance().Play(SoundManager.Sound.FireSound);
        }

        killShotBullet.transform.position = EmitPoints[GetComponent<GunHanddle>().GunIndex].transform.position;

        Constants.DontPause = true;
        Time.timeScale = 0.07f;
        muzzleAnim.animateMuzzle();

        // The head position is read once, so later head movement is not followed.
        Vector3 pos = GameManager.Instance.fpsController.GetComponent<KillShotManager>().playerHead.transform.position;

        Vector3 origPos = killShotBullet.transform.position;
        killShotBullet.SetActive(true);
        killShotCamera.Play(KillShotAnimations[0]);


        Transform fireBurst = killShotBullet.transform.Find("Fire Burst");
        fireBurst.parent = killShotBullet.transform.parent;
        if (PlayerAudio)
        {
            killShotSounds[killShotSoundsIndex].Play();
            killShotSoundsIndex++;
        }
        yield return new WaitForSeconds(0.15f);
        if (PlayerAudio)
        {
            killShotSounds[killShotSoundsIndex].Play();
            killShotSoundsIndex++;
        }
        Time.timeScale = 0.05f;

        LeanTween.move(killShotBullet, pos, 3.0f).setEase(LeanTweenType.easeInQuad).setOnComplete(killShotAnimFinish).setUseEstimatedTime(true);



        yield return new WaitForSeconds(0.002f);

        float OneThirdDistance = Vector3.Distance(killShotBullet.transform.position, pos) / 3;


        while (Vector3.Distance(killShotBullet.transform.position, pos) > 0.3f) {
            while (Vector3.Distance(killShotBullet.transform.position, pos) > 0.3f)
            {                                
                yield return null;
                
            }
        }
        LeanTween.cancel(killShotBullet);
        LeanTween.move(killShotBullet, pos, 4.0f).setEase(LeanTweenType.easeInQuad).setOnComplete(killShotAnimFinish).setUseEstimatedTime(true);
        LeanTween.cancel(killShotBullet);
	
        Time.timeScale = 1.0f;
        yield return new WaitForSeconds(0.1f);
        GetComponent<GunHanddle>().CurrentGun.Shoot();

        // Applied right after Shoot with no delay, to the player's DamageManager set by
        // playEnemyKillShot.
        if (damageManager)
            damageManager.ApplyDamage(1000, Vector3.zero, 0.0f);

        if (enemyAnim)
        {
            enemyAnim.speed = 1;
        }
        if (Constants.isArmorPiercingOn)
        {
            ArmorPiercerBulletModel.SetActive(false);
        }
        else
        {
            bulletModel.SetActive(false);
        }
        if (PlayerAudio)
        {
            killShotSounds[killShotSoundsIndex].Play();
            killShotSoundsIndex++;
        }
        Time.timeScale = 1.0f;
        Constants.DontPause = false;
        yield return new WaitForSeconds(0.1f);
        if (enemyAnim)
            enemyAnim.speed = 1;

        StartCoroutine("followBody");
	}


	void killShotAnimFinish ()
	{
	

	}

	void enablePlayerBody ()
	{
		GameManager.Instance.fpsController.PlayerFullBody.SetActive (true);
	}

	/// <summary>
	/// Unlike the other checks, this one ignores the remaining enemy count; on a match it stores
	/// the collider's transform in Constants.TransForBlood.
	/// </summary>
	public bool isEnemyInAim ()
	{

		if (Physics.Raycast (GetComponent<FPSController>().FPSCamera.transform.position, GetComponent<FPSController>().FPSCamera.transform.forward, out hit)) {

			if (hit.collider.tag.Equals ("enemy")||hit.collider.tag.Equals ("TutorialEnemy")) {
				Constants.TransForBlood = hit.collider.transform;

                return true;
			}
		}
		return false;

	}
	

	public bool isFinalBarrelInAim()
	{
        if (Physics.Raycast(GetComponent<FPSController>().FPSCamera.transform.position, GetComponent<FPSController>().FPSCamera.transform.forward, out hit))
        {

            // Because && binds tighter than ||, a FinalBarrel tag qualifies on its own, while a
            // "barrel" tag needs exactly one ProjectileMotion in the scene.
            if (FindObjectsOfType<ProjectileMotion>().Length ==1 && hit.collider.tag.Equals("barrel") || hit.collider.tag.Equals("FinalBarrel"))
            {
                isFinalBarrel = true;
                return true;
            }
        }

        return false;
    }

    public bool FinalSpecialEnemy()
    {
        if (Physics.Raycast(GetComponent<FPSController>().FPSCamera.transform.position, GetComponent<FPSController>().FPSCamera.transform.forward, out hit))
        {
            if (hit.collider.GetComponentInParent<DamageManager>()) {

                // Qualifies only when the aimed DamageManager is a special enemy and the scene's
                // Sniper3DEnemyHandler has a specialEnemyCount of exactly 1.
                if (hit.collider.GetComponentInParent<DamageManager>().isSpecialEnemy && FindObjectOfType<Sniper3DEnemyHandler>().specialEnemyCount ==1)
                {
                    isFinalSpecialEnemy = true;
                    return true;
                }
            }
            

           
        }

        return false;
    }

	/// <summary>
	/// Turns off FPSController and removes the kill-shot camera's Animation so the clip no longer
	/// moves it, then after one second turns the view toward the ragdoll's EmptyScript child if
	/// there is one.
	/// </summary>
	IEnumerator followBody ()
	{
		FPSController fpsController = GetComponent<FPSController> ();
		fpsController.enabled = false;
		Destroy (killShotCamera.gameObject.GetComponent<Animation> ());

		yield return new WaitForSeconds (1.0f);
		if (Constants.RagdollGameobject) {
			if (Constants.RagdollGameobject.GetComponentInChildren<EmptyScript> ()) {
				dummy.transform.LookAt (Constants.RagdollGameobject.GetComponentInChildren<EmptyScript> ().transform.position);
				// dummy is re-aimed each frame and the camera rotation lerps toward it at a rate
				// of 2 per second until within 5 degrees; at 60 fps each step closes about 3% of
				// the remaining angle.
				while (Quaternion.Angle (killShotCameraView.transform.rotation, dummy.transform.rotation) > 5) {
					dummy.transform.LookAt (Constants.RagdollGameobject.GetComponentInChildren<EmptyScript> ().transform.position);
					killShotCameraView.transform.rotation = Quaternion.Lerp (killShotCameraView.transform.rotation, dummy.transform.rotation, Time.deltaTime * 2f);
					yield return new WaitForEndOfFrame ();
				}

			}
		}

		yield return new WaitForSeconds (0.5f);
	}

    /// <summary>
    /// Nothing is spawned by projectBlood when this is unassigned.
    /// </summary>
    public GameObject bloodProjector;
    /// <summary>
    /// Used only for its LookAt rotation in followBody.
    /// </summary>
    public DummyScript dummy;
}
