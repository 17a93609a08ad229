/*
 * Draws a marker texture over this object's child named PointerTargetTag while play is active and
 * enemies remain. Start waits one second, then finds that child and enables drawing. If
 * shouldScale is set, Start also launches an endless pulse that grows TargetDimension to
 * TargetFromScale and shrinks it to TargetToScale in steps of 2. OnGUI projects the target to the
 * screen and clamps it into a band around the centre. It then scales the marker by DPI and draws
 * it only when the target is in front of the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//////////////  Main Class  ////////////////
/// <summary>
/// This script adds an indicator to the specified target. The target must have a child under itself named PointerTargetTag
/// </summary>
public class EnemyIndicator : MonoBehaviour {

	const string PointerTargetTag = "PointerTargetTag";
	Transform _PointerTarget;
	public Texture Indicator;
	public Vector2 TargetDimension;

	public Vector3 Offset;

	bool is_Initialized;
	DamageManager _dm;
	public bool shouldScale;
    public Vector2 TargetToScale;
    public Vector2 TargetFromScale;

    public float scaleChangeTime = 0.1f;

	/// <summary>
	/// This is evaluated when the component is created: 375 at 800 pixels wide, or 750 at 1600. It
	/// sets the height of the vertical band the marker is kept in.
	/// </summary>
	float Radial = 375f * Screen.width / 800f;

	IEnumerator Start()
	{
		yield return new WaitForSeconds (1.0f);

		// Transform.Find with a plain name searches only direct children.
		_PointerTarget =_PointerTarget = transform.Find(PointerTargetTag);


		is_Initialized = true;

		_dm = gameObject.GetComponent<DamageManager> ();

		if (shouldScale) {

            StartCoroutine(changeScale());

		}
	}

	void Update(){
	}

    IEnumerator changeScale()
    {
        // Each axis grows by 2 per step until it reaches the from-scale. With an odd gap it
        // overshoots: 10 toward 15 goes 12, 14, 16.
        while (TargetDimension.x < TargetFromScale.x || TargetDimension.y < TargetFromScale.y){
            if(TargetDimension.x < TargetFromScale.x){
                TargetDimension.x += 2;
            }

            if(TargetDimension.y < TargetFromScale.y){
                TargetDimension.y += 2;
            }

            yield return new WaitForSeconds(scaleChangeTime);
        }

        while (TargetDimension.x > TargetToScale.x || TargetDimension.y > TargetToScale.y){
            if(TargetDimension.x > TargetToScale.x){
                TargetDimension.x -= 2;
            }

            if(TargetDimension.y > TargetToScale.y){
                TargetDimension.y -= 2;
            }

            yield return new WaitForSeconds(scaleChangeTime);
        }

        yield return null;
        // After one frame a new coroutine repeats the cycle, so the pulse lasts as long as the
        // component.
        StartCoroutine(changeScale());
    }

	void OnGUI()
	{

		if (!Constants.BeginPressed)
			return;

        // Every flag must allow drawing; pause, game over, level fail or menu-from-pause each hide
        // the marker.
        if (is_Initialized && Camera.main != null && Indicator && !Constants.isGameOver && !Methods.isPausedVar && !Constants.LevelFail && !Constants.MenuFromPause && LMC.g_enemyUnitsRemaining > 0) {

			if (!Constants.isMultiplayerMode || (Constants.isMultiplayerMode&&Constants.isZoomed)) {
				Vector3 _ScreenPoint = Camera.main.WorldToScreenPoint (_PointerTarget.position);

				Vector3 centerPos;

				if (!Constants.isMultiplayerMode) {
					// X is kept 5 pixels inside each edge. Y is flipped to GUI coordinates, whose
					// origin is top-left, and kept within Radial/2 of the centre; on an 800x480
					// screen that is 52.5 to 427.5.
					centerPos = new Vector3 (Mathf.Clamp (_ScreenPoint.x, 5f, Screen.width - 5f), 
						Mathf.Clamp ((Screen.height - _ScreenPoint.y), Screen.height / 2f - Radial / 2f, Screen.height / 2f + Radial / 2f), 
						_ScreenPoint.z);
				} else {
					// In multiplayer the marker stays in the middle third horizontally, for
					// example 266.7 to 533.3 pixels on an 800 pixel screen.
					centerPos = new Vector3 (Mathf.Clamp (_ScreenPoint.x, Screen.width / 3f, Screen.width / 1.5f),
						                  Mathf.Clamp ((Screen.height - _ScreenPoint.y), Screen.height / 2f - Radial / 2f, Screen.height / 2f + Radial / 2f), 
						_ScreenPoint.z);
				}

				int _Width = Screen.width;
				int _Height = Screen.height;
				Vector2 DistanceFromCenter = new Vector2 ((Screen.width / 2f - centerPos.x), (Screen.height / 2f - centerPos.y));
				Rect _TargetDimension;

				// Half the screen minus DistanceFromCenter equals centerPos, so the Rect is
				// centred there. Sizes are scaled by dpi/150, making a 40 pixel marker 80 pixels
				// at 300 dpi; a dpi of 0 leaves sizes unscaled.
				if (Screen.dpi != 0) {
					_TargetDimension = new Rect (Screen.width / 2f - DistanceFromCenter.x - TargetDimension.x * Screen.dpi / 150 / 2, 
						Screen.height / 2f - DistanceFromCenter.y - TargetDimension.y * Screen.dpi / 150 / 2, 
						TargetDimension.x * Screen.dpi / 150, 
						TargetDimension.y * Screen.dpi / 150);
				} else {
					_TargetDimension = new Rect (Screen.width / 2f - DistanceFromCenter.x - TargetDimension.x / 2, 
						Screen.height / 2f - DistanceFromCenter.y - TargetDimension.y / 2, 
						TargetDimension.x, 
						TargetDimension.y);
				}
				Debug.Log ("TargetDimension X: " + _TargetDimension.x + " : TargetDimension Y: " + _TargetDimension.y);
				// A negative dot puts the target behind the camera, where WorldToScreenPoint
				// returns a mirrored point; nothing is drawn in that case.
				float dot = Vector3.Dot ((_PointerTarget.position - Camera.main.gameObject.transform.position).normalized, Camera.main.gameObject.transform.forward);

				if (dot >= 0) {
					GUI.DrawTexture (_TargetDimension, Indicator); 

				}
			}
		}
	}
}
