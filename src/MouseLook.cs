/*
 * Turns the camera it sits on (the FPS camera): Look adds yaw freely and pitch between minimumY and
 * maximumY degrees (FPSInputController feeds it the player's drags); the rifle's sway
 * (FPSController.Sway) is added on top. Disabled, it neither turns nor holds the camera, so a
 * cut-scene can move it. LookAtEnemy turns the view straight at an enemy.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float minimumY = -60f;
	public float maximumY = 60f;

	private float yaw;
	private float pitch;
	private FPSController fps;

	void Start ()
	{
		fps = GetComponentInParent<FPSController> ();
		TakeAngles ();
	}

	public void Look (float x, float y)
	{
		if (!enabled)
			return;
		yaw += x;
		pitch = Mathf.Clamp (pitch + y, minimumY, maximumY);
		LateUpdate ();
	}

	void LateUpdate ()
	{
		Vector2 sway = fps ? fps.Sway : Vector2.zero;
		transform.localRotation = Quaternion.Euler (-(pitch + sway.y), yaw + sway.x, 0f);
	}

	public void LookAtEnemy (GameObject enemy)
	{
		transform.LookAt (enemy.transform);
		TakeAngles ();
	}

	void TakeAngles ()
	{
		yaw = transform.localEulerAngles.y;
		pitch = -Mathf.DeltaAngle (0f, transform.localEulerAngles.x);
	}
}
