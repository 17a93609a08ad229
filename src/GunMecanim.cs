/*
 * On a rifle model. setMuzzlePosition moves the player's muzzle flash (KillShotManager.muzzleAnim)
 * to this rifle's emit point, the one KillShotManager keeps for the current gun index.
 */
using UnityEngine;

public class GunMecanim : MonoBehaviour
{
	public void setMuzzlePosition ()
	{
		KillShotManager killShot = GetComponentInParent<KillShotManager> ();
		int index = GetComponentInParent<GunHanddle> ().GunIndex;
		killShot.muzzleAnim.transform.position = killShot.EmitPoints [index].transform.position;
	}
}
