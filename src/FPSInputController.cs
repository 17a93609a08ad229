/*
 * Where the player's touches reach the rifle (through GameManager). OnDrag turns the view with the
 * FPS camera's MouseLook: a drag across the screen's height turns it by the camera's field of
 * view, so a zoomed scope moves finely. The zoom is the HUD slider's level: from its minimum (-1,
 * no zoom) to its maximum the camera's field of view narrows from its own to the selected gun's
 * zoom (GunInfoManager attribute 3, at most the gun's maxZoom, as the HUD labels show it).
 * OnZoomValueChanged sets that level, onZoomUp/onZoomDown step the slider (which calls back),
 * Zoom raises or lowers the scope at the last level (the full zoom when the slider is at -1).
 * Shoot fires the current rifle, or plays the kill shot instead when KillShotManager says this shot
 * takes the last target (or the final barrel, or the last special enemy).
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSInputController : MonoBehaviour
{
	public float lookSpeed = 1f;
	[HideInInspector]
	public ScopeZoomScript scopeSlider;

	private FPSController fps;
	private MouseLook look;
	private float baseFov;
	private float maxZoom;
	private int zoomLevel = -1;
	private bool zoomed;

	public int ZoomLevel {
		get { return zoomLevel; }
	}

	void Start ()
	{
		fps = GetComponent<FPSController> ();
		look = fps.FPSCamera.GetComponent<MouseLook> ();
		baseFov = fps.FPSCamera.fieldOfView;
		int gun = PreferenceManager.getSelectedGun ();
		maxZoom = Mathf.Min (SingeltonBase<GunInfoManager>.Instance.GetSelectedGunAttributeValueByAttributeId (true, (int)GunShopController.GunAttributes.Zoom), SingeltonBase<GunInfoManager>.Instance.GetSniperInfo (gun).maxZoom);
	}

	public void OnDrag (DragGesture gesture)
	{
		float degreesPerPixel = lookSpeed * fps.FPSCamera.fieldOfView / Screen.height;
		look.Look (gesture.DeltaMove.x * degreesPerPixel, gesture.DeltaMove.y * degreesPerPixel);
	}

	public void Shoot ()
	{
		if (Constants.KillShotActive)
			return;
		Constants.IsFirstBulletFired = true;
		KillShotManager killShot = GetComponent<KillShotManager> ();
		if (killShot.WillEnemyDie () || killShot.isFinalBarrelInAim () || killShot.FinalSpecialEnemy ())
			killShot.playKillShot ();
		else
			GetComponent<GunHanddle> ().CurrentGun.Shoot ();
	}

	public void Zoom ()
	{
		zoomed = !zoomed;
		SetFov ();
	}

	public void onZoomUp ()
	{
		GameManager.Instance.hudScript.ZoomSlider.value += 1f;
	}

	public void onZoomDown ()
	{
		GameManager.Instance.hudScript.ZoomSlider.value -= 1f;
	}

	public void OnZoomValueChanged (int value)
	{
		// The HUD repeats -1 every frame while its slider rests there.
		if (value < 0 && zoomLevel < 0)
			return;
		if (value > zoomLevel && SoundManager.GetInstance ())
			SoundManager.GetInstance ().Play (SoundManager.Sound.ZOOMIN);
		zoomLevel = value;
		zoomed = value > -1;
		SetFov ();
	}

	void SetFov ()
	{
		Slider slider = GameManager.Instance.hudScript.ZoomSlider;
		float level = zoomLevel > -1 ? zoomLevel : slider.maxValue;
		float zoom = zoomed ? 1f + (maxZoom - 1f) * Mathf.InverseLerp (slider.minValue, slider.maxValue, level) : 1f;
		fps.FPSCamera.fieldOfView = baseFov / zoom;
	}
}
