/*
 * A rifle. It holds the selected gun's ammo (GunInfoManager attribute 4): a round in the chamber
 * and ClipSize in the magazine, of which Clip are left (-1 when empty), so the HUD's ClipSize + 1
 * and Clip + 1 are the rounds it holds and has left. Shoot fires a round along the FPS camera's
 * axis, through the crosshair at the centre of the screen: a character's AS_BulletHiter takes the
 * hit, a barrel (ProjectileMotion) explodes, and whatever has a BulletHit method (a CCTV camera)
 * gets that message. The shot that empties the rifle starts the reload: while it lasts
 * Constants.isPlayingReloadingProcess is set and a raised scope is lowered; after the gun's reload
 * time (attribute 5, in real time, as the rifle's animation runs unscaled in slow motion) the
 * rifle is full and the scope back at its zoom.
 */
using System.Collections;
using UnityEngine;

public class Gun : MonoBehaviour
{
	[HideInInspector]
	public int ClipSize;
	[HideInInspector]
	public int Clip;

	void Start ()
	{
		GunInfoManager info = SingeltonBase<GunInfoManager>.Instance;
		ClipSize = Mathf.Max (1, Mathf.RoundToInt (info.GetSelectedGunAttributeValueByAttributeId (true, (int)GunShopController.GunAttributes.Ammo))) - 1;
		Clip = ClipSize;
		Constants.BulletDamage = Mathf.RoundToInt (info.GetSelectedGunAttributeValueByAttributeId (true, (int)GunShopController.GunAttributes.Damage));
	}

	public void Shoot ()
	{
		if (Clip < 0 || Constants.isPlayingReloadingProcess)
			return;
		Clip--;
		if (SoundManager.GetInstance ())
			SoundManager.GetInstance ().Play (SoundManager.Sound.FireSound);
		FPSController fps = GetComponentInParent<FPSController> ();
		Transform aim = fps.FPSCamera.transform;
		RaycastHit hit;
		if (Physics.Raycast (aim.position, aim.forward, out hit)) {
			AS_BulletHiter target = hit.collider.GetComponentInParent<AS_BulletHiter> ();
			if (target)
				target.OnHit (hit, fps.FPSmain.transform.position);
			ProjectileMotion barrel = hit.collider.GetComponentInParent<ProjectileMotion> ();
			if (barrel)
				barrel.Explode ();
			hit.collider.SendMessageUpwards ("BulletHit", SendMessageOptions.DontRequireReceiver);
		}
		if (Clip < 0 && !Constants.KillShotActive)
			StartCoroutine (Reload ());
		HudScript hud = GameManager.Instance.hudScript;
		hud.setBulletCount ();
		if (Constants.isZoomed)
			hud.RecoilScope ();
	}

	IEnumerator Reload ()
	{
		Constants.isPlayingReloadingProcess = true;
		bool scoped = Constants.isZoomed;
		int zoom = GetComponentInParent<FPSInputController> ().ZoomLevel;
		if (scoped)
			GameManager.Instance.ZoomInOutForReload ();
		if (SoundManager.GetInstance ())
			SoundManager.GetInstance ().Play (SoundManager.Sound.RELOAD);
		yield return new WaitForSecondsRealtime (SingeltonBase<GunInfoManager>.Instance.GetSelectedGunAttributeValueByAttributeId (true, (int)GunShopController.GunAttributes.ReloadTime));
		Clip = ClipSize;
		if (scoped) {
			if (zoom > -1)
				GameManager.Instance.ZoomInOutForReloadWithIndex (zoom);
			else
				GameManager.Instance.ZoomInOutForReload ();
		}
		Constants.isPlayingReloadingProcess = false;
		GameManager.Instance.hudScript.setBulletCount ();
	}
}
