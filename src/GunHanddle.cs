/*
 * The rifles the player carries: the Gun components among its children, in order, one per gun
 * index. The one the player has equipped (PreferenceManager.getSelectedGun, which is the try-gun
 * offer's gun while that offer is active) is taken out when the player appears; SwitchGun(index)
 * takes out that one, SwitchGun() the next (after the last comes the first). Only the current
 * rifle is active. No switching during a reload.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	[HideInInspector]
	public int GunIndex;

	private Gun[] guns;

	public Gun CurrentGun {
		get { return guns [GunIndex]; }
	}

	void Awake ()
	{
		guns = GetComponentsInChildren<Gun> (true);
		Select (Mathf.Clamp (PreferenceManager.getSelectedGun (), 0, guns.Length - 1));
	}

	public void SwitchGun ()
	{
		SwitchGun ((GunIndex + 1) % guns.Length);
	}

	public void SwitchGun (int index)
	{
		if (Constants.isPlayingReloadingProcess)
			return;
		Select (index);
		GunMecanim mecanim = CurrentGun.GetComponent<GunMecanim> ();
		if (mecanim)
			mecanim.setMuzzlePosition ();
	}

	void Select (int index)
	{
		GunIndex = index;
		for (int i = 0; i < guns.Length; i++)
			guns [i].gameObject.SetActive (i == index);
	}
}
