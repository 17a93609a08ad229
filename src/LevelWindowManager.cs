/*
 * The missions screen: the strip of mission buttons, the levels panel and the special-offer panel
 * slide in and out through their AnimateTweenUsingPositionArray. The normal and PvP tabs swap the
 * levels panel with the menu's PvP level panel. The selected level is Constants.Selected_Level,
 * looked up in the episodes, whose first level number is LevelToUnlockEpisode + 1. The boss tab,
 * once campaign progress unlocks it, selects the latest boss unlocked from the boss episode; the
 * endless tab selects the endless mission. Neither leaves a campaign mission selected (Selected_Level
 * 0), and the endless mission has no campaign reward. Play then starts the selected kind.
 */
using UnityEngine;

public class LevelWindowManager : MonoBehaviour
{
	public AnimateTweenUsingPositionArray MissionsButtons;
	public GameObject LevelsPanel;
	public AnimateTweenUsingPositionArray SpecialOfferPanel;
	public Sniper3dEpisodeInfo EpisodeInfo;
	public GameObject UpgradeRecommended;

	public void onNormalMissionsClicked()
	{
		FindObjectOfType<Sniper3DLevelManager>().SetLatestLevel();
		LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().InAnimation();
		MainMenuManager.Instance.PvPLvlPanel.OutAnimation();
	}

	public void OnPvPClicked()
	{
		LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
		MainMenuManager.Instance.PvPLvlPanel.InAnimation();
	}

	public void OnBossClicked()
	{
		LevelInfoManager levels = SingeltonBase<LevelInfoManager>.Instance;
		if (!levels.IsBossUnlocked)
			return;
		levels.SelectedLevelType = LevelInfoManager.LevelType.Boss;
		levels.SelectedBossLevel = levels.UnlockedBossLevel;
		Constants.Selected_Level = 0;
		FindObjectOfType<Sniper3DLevelManager>().setLevelInfoInConstants();
		if (Constants.bossTutorialPlaying)
		{
			FindObjectOfType<BossTutorial>().EnforceBossPlay();
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughBossTutorial(true);
		}
	}

	public void OnEndlessClicked()
	{
		SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Endless;
		Constants.Selected_Level = Constants.CashReward = Constants.Level_XP = 0;
	}

	public Sniper3DLevelData getSelectedLevelData()
	{
		foreach (Sniper3DLevelInfo episode in EpisodeInfo._EpisodeData)
		{
			int index = Constants.Selected_Level - 1 - episode.LevelToUnlockEpisode;
			if (index >= 0 && index < episode._LevelData.Length)
				return episode._LevelData[index];
		}
		return null;
	}

	// Marks the upgrade button while the selected gun is below a part level the selected mission recommends.
	public void SetupUpgradeButton()
	{
		bool upgradeNeeded = false;
		foreach (Sniper3DLevelData.GunAttrib upgrade in getSelectedLevelData().recommendedUpgrades)
		{
			if (SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(PreferenceManager.getSelectedGun(), upgrade.attribute.id) < upgrade.value)
				upgradeNeeded = true;
		}
		UpgradeRecommended.SetActive(upgradeNeeded);
	}
}
