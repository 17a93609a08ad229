/*
 * The play step of the missions screen. OnLevelPlayTutorial ends the upgrade tutorial: back on the
 * missions screen it selects the latest unlocked mission, copies its data into Constants and starts
 * it through MainMenu's play path (energy check, server sync, loading).
 */
using UnityEngine;

public class LevelPlayScript : MonoBehaviour
{
	public void OnLevelPlayTutorial()
	{
		MainMenuManager.Instance.OnMissionsScreenFromUpgrade();
		Constants.Selected_Level = SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel;
		Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
		FindObjectOfType<Sniper3DLevelManager>().LevelSelected(FindObjectOfType<LevelWindowManager>().getSelectedLevelData());
		FindObjectOfType<MainMenu>().OnPlayButtonPressedNew();
	}
}
