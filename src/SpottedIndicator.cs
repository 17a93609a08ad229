/*
 * Draws an on-screen marker over a spotted enemy. Start waits a second, then finds the pointer
 * child and the DamageManager; EnableIndicator turns the marker on and starts shrinking it toward
 * TargetDimension, and OnGUI draws it while the game runs, the enemy has hp and units remain.
 */
using UnityEngine;
using System.Collections;

public class SpottedIndicator : MonoBehaviour {

	private const string PointerTargetTag = "PointerTargetTag";
	private Transform _PointerTarget;

	public Texture Indicator;
	public Vector2 InitialDimension;
	public Vector2 TargetDimension;
	public Vector3 Offset;
	private bool is_Initialized;
	public bool is_Marked;

	private DamageManager _dm;

	private bool ShouldShowIndicator;

	private IEnumerator Start () {
	
		yield return new WaitForSeconds (1f);
				
		// transform.Find searches by child name, not by tag; a missing child leaves _PointerTarget
		// null.
		_PointerTarget = _PointerTarget = transform.Find (PointerTargetTag);


		is_Initialized = true;
		_dm=GetComponent<DamageManager>();

	}

	private void Update(){

	}

	public void EnableIndicator(){
		ShouldShowIndicator = true;
		is_Marked = true;
		if (this && this.gameObject && this.gameObject.activeInHierarchy)
			StartCoroutine ("IndicatorScalingAnim");

	}

	IEnumerator IndicatorScalingAnim(){
		while(InitialDimension.x>TargetDimension.x && InitialDimension.y>TargetDimension.y && this && gameObject && gameObject.activeInHierarchy){
		
			// Shrinks 100 pixels per frame and snaps to the target, e.g. 400 to 150 goes 300, 200,
			// then 150.
			InitialDimension = new Vector2(InitialDimension.x-100f, InitialDimension.y-100f);

			if(InitialDimension.x < TargetDimension.x || InitialDimension.y < TargetDimension.y)
				InitialDimension = TargetDimension;

			yield return new WaitForEndOfFrame();
		
		}
	
	}

	private void OnGUI(){

		if (Constants.BeginPressed)
		{
			if (ShouldShowIndicator && is_Initialized && Camera.main != null && _dm.hp > 0)
			{
				if (Indicator &&
					!Constants.isGameOver &&
					!Methods.isPausedVar &&
					!Constants.LevelFail &&
					!Constants.MenuFromPause &&
					LMC.g_enemyUnitsRemaining > 0)
				{
					//for clamping
					var gunScreenPos = Camera.main.WorldToScreenPoint(_PointerTarget.position);
					// Clamped 5 pixels inside the screen edges, with y flipped because GUI
					// coordinates grow downward.
					var clampedPos = new Vector3(Mathf.Clamp(gunScreenPos.x, 5f, Screen.width - 5f), Mathf.Clamp(Screen.height - gunScreenPos.y, 5f, Screen.height - 5f), gunScreenPos.z);
					Vector2 dir = new Vector2((Screen.width / 2f) - clampedPos.x, (Screen.height / 2f) - clampedPos.y);

					//fix the size
					Rect pos;
					if (Screen.dpi != 0)
					{
						float originalDpi = 150;
						// Size scales with dpi relative to 150, e.g. 100 pixels becomes 200 at 300
						// dpi; the rectangle is centred on the clamped point.
						pos = new Rect((Screen.width / 2f) - dir.x - (InitialDimension.x * Screen.dpi / originalDpi / 2), (Screen.height / 2f) - dir.y - (InitialDimension.y * Screen.dpi / originalDpi / 2), (InitialDimension.x * Screen.dpi / originalDpi), (InitialDimension.y * Screen.dpi / originalDpi));
					}
					else
					{
						pos = new Rect((Screen.width / 2f) - dir.x - InitialDimension.x / 2, (Screen.height / 2f) - dir.y - InitialDimension.y / 2, InitialDimension.x, InitialDimension.y);
					}

					// A negative dot means the target is behind the camera, so nothing is drawn.
					float rTmp = Vector3.Dot((_PointerTarget.position - (Camera.main.gameObject.transform.position)).normalized, Camera.main.gameObject.transform.forward);

					if (rTmp >= 0)
						GUI.DrawTexture(pos, Indicator);

				}
			}
		}
	}

}
