/*
 * Hands the player's FPS controller and input to GameManager at start; when Constants.BeginPressed
 * first becomes true, starts the truck moving sound and enables PathAnimator if a
 * CameraPathAnimator exists.
 */
using UnityEngine;

public class VehicleSoundsManager : MonoBehaviour {
	
	public GameObject player;
	private bool isFirstTime = false;
	public CameraPathAnimator PathAnimator;

	void Start () {
		if(player){
			GameManager.Instance.fpsController = player.GetComponent<FPSController> ();
			GameManager.Instance.InputController = player.GetComponent<FPSInputController>();
		}
	}

	void Update(){
		if (Constants.BeginPressed) {
			// The check runs only once, even if no CameraPathAnimator was found.
			if(!isFirstTime){
				isFirstTime=true;
				if(FindObjectOfType<CameraPathAnimator>()){
					playTruckMovingSound ();
					PathAnimator.enabled = true;

				}
			}
		}
	}

	public void playTruckEngineSound(){
		if(SoundManager.GetInstance()){
			SoundManager.GetInstance().StopSound(SoundManager.Sound.TRUCK_MOVING_SOUND);
			SoundManager.GetInstance().Play(SoundManager.Sound.TRUCK_ENGINE_SOUND);
		}
	}

	public void stopTruckSound(){
		if(SoundManager.GetInstance()){
			SoundManager.GetInstance().StopSound(SoundManager.Sound.TRUCK_MOVING_SOUND);
			SoundManager.GetInstance().StopSound(SoundManager.Sound.TRUCK_ENGINE_SOUND);
		}
	}

	public void playTruckMovingSound(){
		if(SoundManager.GetInstance()){
			// Each play method stops the other truck sound first, so switching leaves one playing.
			SoundManager.GetInstance().StopSound(SoundManager.Sound.TRUCK_ENGINE_SOUND);
			SoundManager.GetInstance().Play(SoundManager.Sound.TRUCK_MOVING_SOUND);
		}
	}
}
