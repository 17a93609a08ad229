/*
 * The player's rig: FPSCamera (the eye and scope camera), FPSmain (the body, where shots start) and
 * PlayerFullBody (the third-person body the kill-shot camera shows). While the scope is raised the
 * view sways by up to noise degrees, less the steadier the selected gun is (its stability,
 * GunInfoManager attribute 1, against its maxStability); MouseLook adds Sway to the camera.
 * disableNoise (the stabilizer) ends the sway for the rest of the mission. HideGun(visible) shows
 * or hides the current rifle's model, which is out of sight behind the scope.
 */
using UnityEngine;

public class FPSController : MonoBehaviour
{
	public Camera FPSCamera;
	public GameObject FPSmain;
	public GameObject PlayerFullBody;
	public float noise = 0.1f;
	[HideInInspector]
	public Vector2 Sway;

	private float swayAmount;

	void Start ()
	{
		GunInfoManager info = SingeltonBase<GunInfoManager>.Instance;
		float steadiest = info.GetSniperInfo (info.SelectedSniper).maxStability;
		float stability = info.GetSelectedGunAttributeValueByAttributeId (true, (int)GunShopController.GunAttributes.Stability);
		swayAmount = noise * (steadiest > 0f ? 1f - Mathf.Clamp01 (stability / steadiest) : 1f);
	}

	void Update ()
	{
		float t = Time.time;
		Sway = Constants.isZoomed ? new Vector2 (Mathf.Sin (t * 1.3f), Mathf.Sin (t * 0.9f + 1f)) * swayAmount : Vector2.zero;
	}

	public void disableNoise ()
	{
		swayAmount = 0f;
	}

	public void HideGun (bool visible)
	{
		foreach (Renderer model in GetComponent<GunHanddle> ().CurrentGun.GetComponentsInChildren<Renderer> (true))
			model.enabled = visible;
	}
}
