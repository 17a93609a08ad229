/*
 * Handles the mode selection screen. It shows campaign progress as a percentage and a fill bar,
 * opens the campaign, and starts PvP either as a new scene or from the mission screen. Both PvP
 * entries require PvP to be unlocked and at least 2 energy. They spend that energy with two
 * UseEnergy calls, animate an energy icon, log an event and run the matching action one second
 * later. Without enough energy they open the energy screen instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameModesScript : MonoBehaviour {
	public Text UnlockMessage;
	public Text campaignPercentage;
	public Image campaignBar;
	public GameObject EnergyAnim;
	public GameObject EnergyAnimFromMission;

	void Start()
	{
		// For example, an unlocked level of 5 gives 5/25*100 = 20, shown as 20 % with the bar
		// filled to 0.2.
		float playerCampaignValue = (float)SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel/25.0f*100.0f;
		campaignPercentage.text= (int)playerCampaignValue+" %";
		campaignBar.fillAmount=playerCampaignValue/100.0f;
	}

	void Update () 
	{
	
	}

	public void onCampaignButton()
	{
		MainMenuManager.Instance.OnCampaignPressed();
	}

	public void onPvPButton()
	{
		if(!SingeltonBase<LevelInfoManager>.Instance.IsPvPUnlocked)
			UnlockMessage.gameObject.SetActive(true);
		else if(EnergyManager.HasEnoughEnergyToPlay(2))
		{
			EnergyManager.UseEnergy(); 
			EnergyManager.UseEnergy(); 
			animateEnergyIcon(EnergyAnim);
			// Invoke looks the method up by name, so renaming OnPvPActions would make this call
			// find nothing.
			Invoke("OnPvPActions",1.0f);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("ModeSelection:PVP");
		}
		else
		{
			MainMenuManager.Instance.OnEnergyPressed();
		}
	}

	public void onPvPFromMission()
	{
		if(!SingeltonBase<LevelInfoManager>.Instance.IsPvPUnlocked)
			UnlockMessage.gameObject.SetActive(true);
		else if(EnergyManager.HasEnoughEnergyToPlay(2))
		{
			EnergyManager.UseEnergy(); 
			EnergyManager.UseEnergy(); 
			animateEnergyIcon(EnergyAnimFromMission);
			Invoke("OnPvPFromMissionActions",1.0f);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PVP:MissionScreen:TryPVP");
		}
		else
		{
			MainMenuManager.Instance.OnEnergyPressed();
		}
	}

	private void animateEnergyIcon(GameObject anim)
	{
		// A missing or already destroyed icon is skipped. Otherwise the icon rises 100 units and
		// is destroyed after 1.5 seconds, so each icon animates only once.
		if(anim)
		{
			anim.SetActive(true);
			LeanTween.moveLocalY(anim,anim.transform.localPosition.y+100,1.5f);
			Destroy(anim,1.5f);
		}
	}


	private void OnPvPActions()
	{
		SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType=LevelInfoManager.LevelType.PVP;
		// The chained assignment zeroes the selected level, cash reward and XP together before PvP
		// starts.
		Constants.Selected_Level = Constants.CashReward = Constants.Level_XP = 0;
		Constants.isMultiplayerMode = true;
		SceneManager.LoadScene("MultiplayerGameplayScene");
	}

	private void OnPvPFromMissionActions()
	{
		SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType=LevelInfoManager.LevelType.PVP;
		Constants.Selected_Level = Constants.CashReward = Constants.Level_XP = 0;
		MainMenuManager.Instance.OnPVPFromMissions();
		// Unlike OnPvPActions, this path stays in the current scene and presses the multiplayer Go
		// button directly.
		FindObjectOfType<MultiplayerUIController>().OnGoButtonPressed();
	}

}
