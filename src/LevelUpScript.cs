/*
 * Shows the level-up panel once per flagged level-up. It clears Constants.ShouldShowLevelUp, shows
 * the current XP level, grants 1 coin, refills energy and refreshes the top bar, then plays a
 * sound after 0.4 s. It registers its tween with MainMenuManager half a second after Start and
 * closes through the menu's back action.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpScript : MonoBehaviour
{
    public AudioSource levelUpSound;
    private MainMenuManager _menu;
    public Text _LevelNo, _LevelNoDuplicate;
    public Text levelUpReward;
    // Use this for initialization
    IEnumerator Start()
    {
        // _menu stays null until this delay ends, so ShowLevelUpScreen and OnProceed must not run
        // in the first half second.
        yield return new WaitForSeconds(0.5f);
        _menu = MainMenuManager.Instance;
        _menu.LevelUp = GetComponent<AnimateTweenUsingPositionArray>();
    }

    public void GetLevelUpPanel()
    {
        if (Constants.ShouldShowLevelUp)
        {
            Constants.ShouldShowLevelUp = false;
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
        }
    }

    void Update()
    {

    }

    public void ShowLevelUpScreen(int level)
    {
        _menu.OnLevelUpScreen();
        _LevelNo.text = level.ToString();
        _LevelNoDuplicate.text = level.ToString();
        levelUpReward.text = "" + 1;
        Constants.incrementPlayerCoins(1);

        EnergyManager.FillEnergy();

        // TopBarScript.Instance is only set in the top bar's Start, so the refresh is skipped
        // while it is still null.
        if (TopBarScript.Instance != null)
        {
            TopBarScript.Instance.SetEnergyInTopBar(EnergyManager.EnergyPercentage);
            TopBarScript.Instance.UpdateLevelUpInTopBar();
            TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
        }

        Invoke(nameof(PlayLevelUpSound), 0.4f);
    }

    void PlayLevelUpSound()
    {
        Methods.playSound(levelUpSound);
    }

    public void OnProceed()
    {
        _menu.OnBackButtonPressed();
    }

}
