/*
 * A player's networked object in PvP, the human's and each bot's: SpawnPointIndex is its spawn slot
 * and LBName its leaderboard name. A bot's shot at the human arrives as the ReceiveMultiplayerDamage
 * RPC and costs that much health. setGunsParent hands the gun models to the full-body model's hand,
 * for the kill-shot camera that shows the whole player.
 */
using UnityEngine;

public class PlayerNetworkObjectManager : Photon.MonoBehaviour
{
	public int SpawnPointIndex;
	public string LBName;
	public Transform Guns;
	public Transform GunsParent;

	public void setGunsParent()
	{
		Guns.SetParent(GunsParent, false);
	}

	void ReceiveMultiplayerDamage(int damage)
	{
		GetComponentInParent<PlayerScript>().setDamage(damage);
	}
}
