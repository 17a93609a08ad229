/*
 * Runs a timed slow-motion focus. StartSloMo drops Time.timeScale to 0.1, lowers the camera bloom
 * threshold and, outside the slow-mo tutorial, starts ConsumeSloMo, which drains the breath bar
 * and then calls StopSloMo. StopSloMo restores normal time and bloom, then starts RefillSloMo,
 * which refills the bar and only then calls AllowSloMo. The SloMo flag is the shared gate: it is
 * cleared on start and set again only after a full refill, so calls in between do nothing beyond
 * the lookups and the animator setting.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class SlowMotionManager : MonoBehaviour {
	public Image BreatherBar;
	/// <summary>
	/// Multiplier on Time.deltaTime for draining and refilling; it is set to 15 on start and never
	/// reset here, so the refill also runs at 15 times speed.
	/// </summary>
	public float SloMoScale = 1.0f;
	float SloMoTime = 15.0f;
	float SloMoRefillTime = 10.0f;
	bool SloMo = true;
	Animator _SniperAnimator;
	BloomAndFlares bloomScript;
	float defaultBloomValue;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void StartSloMo ()
	{
		// The gun animator and bloom component are looked up once from the game manager's
		// controller and cached for later calls.
		if (_SniperAnimator == null) {
			if (GameManager.Instance.fpsController&&GameManager.Instance.fpsController.GetComponent<GunHanddle>()) {
				_SniperAnimator = GameManager.Instance.fpsController.GetComponent<GunHanddle>().CurrentGun.GetComponent<Animator>();
			}
			
		}

		if (bloomScript == null) {
			if (GameManager.Instance.fpsController&&GameManager.Instance.fpsController.FPSCamera.GetComponent<BloomAndFlares>()) {
				bloomScript = GameManager.Instance.fpsController.FPSCamera.GetComponent<BloomAndFlares>();
				defaultBloomValue = bloomScript.bloomThreshold;
			}
		}
		// Unscaled time keeps the gun animation at normal speed while timeScale is 0.1.
		if (_SniperAnimator)
			_SniperAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
		if (SloMo){
			Constants.slowmoScale = 0.5f;
			
			StartCoroutine("startBloomEffect");
			BlockSloMo();
			Time.timeScale = 0.1f;
			SloMoScale = 15.0f;

			// Drains the bar on every level except the slow-mo tutorial level before gameplay
			// tutorial 3 is done; there only the sound plays, and nothing in this class ends the
			// slow motion.
			if ((Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum&&Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())||(Constants.Selected_Level != Sniper3DGameplayTutorialManager.SlowMoTutorialNum)){
				StartCoroutine("ConsumeSloMo");
				
			}else{
				if (SoundManager.GetInstance()) {
					SoundManager.GetInstance().SlowMo.pitch = 0.3f;
					SoundManager.GetInstance().Play(SoundManager.Sound.SLOWMO);
				}
				// Invoke counts scaled time, so at timeScale 0.1 these 2 seconds last about 20
				// real seconds.
				Invoke("PauseSloMoSound", 2f);
			}
			
		}
	}

	void PauseSloMoSound(){
		if (SoundManager.GetInstance()) {
			SoundManager.GetInstance().StopSound(SoundManager.Sound.SLOWMO);
		}
	}

	IEnumerator ConsumeSloMo ()
	{

		

		if (Constants.Selected_Level==Sniper3DGameplayTutorialManager.SlowMoTutorialNum&&!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSlowMoTutorial()) {
		
			// WaitForSeconds counts scaled time, so 5 × 0.1 = 0.5 scaled seconds is a pause of
			// about 5 real seconds.
			yield return new WaitForSeconds (5f * Time.timeScale);

		}
		if (SoundManager.GetInstance()) {
			SoundManager.GetInstance().Play(SoundManager.Sound.SLOWMO);
			SoundManager.GetInstance().Play(SoundManager.Sound.HeartBeat);
		}

		float timer = SloMoTime;
		while (timer > 0) {
			Constants.slowmoOn = true;
			if(!Methods.isPausedVar)
			{
				if (SoundManager.GetInstance()) {
					SoundManager.GetInstance().SlowMo.pitch +=Time.deltaTime*SloMoScale/40;
				}
				
				// deltaTime is already scaled by 0.1, so the drain is 15 × 0.1 = 1.5 units per
				// real second and the 15-unit bar empties in about 10 real seconds; paused frames
				// skip the drain but keep looping.
				timer -= Time.deltaTime*SloMoScale;
				BreatherBar.fillAmount = timer / SloMoTime;

			}
			yield return new WaitForEndOfFrame ();
		}
		StopSloMo ();
	}

	IEnumerator RefillSloMo ()
	{
		float timer = 0;
		while (timer < SloMoRefillTime) {
			Constants.slowmoOn = false;
			// With timeScale back at 1 and SloMoScale still 15, the 10-unit refill takes about 10
			// / 15 ≈ 0.67 seconds.
			timer += Time.deltaTime*SloMoScale;
			BreatherBar.fillAmount = timer / SloMoRefillTime;
			yield return new WaitForEndOfFrame ();
		}
		AllowSloMo ();
	}
	public void StopSloMo ()
	{
		Constants.slowmoScale = 1f;
		if (_SniperAnimator)
			_SniperAnimator.updateMode = AnimatorUpdateMode.Normal;
		Time.timeScale = 1f;

		if (SoundManager.GetInstance()) {
			
			SoundManager.GetInstance().StopSound(SoundManager.Sound.HeartBeat);
			SoundManager.GetInstance().StopSound(SoundManager.Sound.SLOWMO);
			SoundManager.GetInstance().Play(SoundManager.Sound.SlowMoOff);
		}

		StartCoroutine("StopBloomEffect");
		StartCoroutine("RefillSloMo");
	}

	public void BlockSloMo ()
	{
		SloMo = false;
	}
	public void AllowSloMo ()
	{
		SloMo = true;
	}

	IEnumerator startBloomEffect ()
	{

		// Steps the threshold down 0.05 per frame until it falls below 0.1, then pins it at 0.01.
		while (bloomScript.bloomThreshold >= 0.1f) {
			bloomScript.bloomThreshold -= 0.05f;
		
			yield return new WaitForEndOfFrame ();
		}
		bloomScript.bloomThreshold = 0.01f;
	}

	IEnumerator StopBloomEffect ()
	{
		
		// Steps up 0.05 per frame until past the saved default, then snaps back to it exactly,
		// since the last step can overshoot.
		while (bloomScript.bloomThreshold <= defaultBloomValue) {
			bloomScript.bloomThreshold += 0.05f;
			
			yield return new WaitForEndOfFrame ();
		}
		bloomScript.bloomThreshold = defaultBloomValue;
	}
}
