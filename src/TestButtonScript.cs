/*
 * Debug buttons that change saved progress and currency: they add one to the latest level, add or
 * remove 999 gold or 9999 cash while refreshing the top bar, and grant ten of each ability item.
 */
using UnityEngine;

public class TestButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnAddXP()
	{
		// Raises the saved latest level by one, which unlocks the next mission in the level menu.
		PreferenceManager.setLatestLevel (PreferenceManager.getLatestLevel () + 1);
	}
	public void OnSubtractXP()
	{

	}
	public void OnAddGold()
	{
		ServerPreference.AddGold (999);
		FindObjectOfType<TopBarScript>().UpdatePlayerCoinsInTopBar();
	}
	public void onAddAbilities()
	{
		SingeltonBase<InventoryManager>.Instance.ArmorPiercingCount += 10;
		SingeltonBase<InventoryManager>.Instance.EnemySpotterCount += 10;
		SingeltonBase<InventoryManager>.Instance.SlowMoCount += 10;
		SingeltonBase<InventoryManager>.Instance.StabalizerCount += 10;
	}
	public void OnAddCash()
	{
		ServerPreference.AddCash (9999);
		FindObjectOfType<TopBarScript>().UpdatePlayerCashInTopBar();
	}
	public void OnSubtractGold()
	{
		ServerPreference.AddGold (-999);
		FindObjectOfType<TopBarScript>().UpdatePlayerCoinsInTopBar();
	}
	public void OnSubtractCash()
	{
		ServerPreference.AddCash (-9999);
		FindObjectOfType<TopBarScript>().UpdatePlayerCashInTopBar();
	}
}
