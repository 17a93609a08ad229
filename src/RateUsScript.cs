/*
 * Asks qualifying players to rate the game and rewards those who agree with 30 coins. After a 0.2
 * s delay it registers its tween with MainMenuManager. When the player is returning from the level
 * screens, it may schedule the prompt 3 s later. Every answer re-enables menu input and closes the
 * panel; Yes and Don't Show both stop future prompts.
 */
using System.Collections;
using UnityEngine;

public class RateUsScript : MonoBehaviour
{

   
    public AnimateTweenUsingPositionArray self;
    MainMenuManager menu;

    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        menu = MainMenuManager.Instance;
        menu.RateUs = GetComponent<AnimateTweenUsingPositionArray>();

        if (Constants.isComingFromLevels)
        {
            // Qualifies only when the unlocked level is not the boss level, the player has not
            // rated, and the latest level is above 5.
            if ((SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel != SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt) && !PreferenceManager.HasRatedUs && (PreferenceManager.getLatestLevel() > 5))
            {
                // Shows on every other qualifying visit: a counter of 0 shows the prompt, 1 skips
                // it, 2 shows it again.
                if ((Constants.ShouldRateUsShow % 2) == 0)
                    Invoke("ShowRateUsScreen", 3f);

                Constants.ShouldRateUsShow++;
            }
        }

    }
    public void ShowRateUsScreen()
    {
        menu.onRateUs();
        GetComponent<AudioSource>().Play();

    }

    public void OnYes()
    {
        menu.SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.sniper");
        PreferenceManager.HasRatedUs = true;
        Constants.incrementPlayerCoins(30);
        TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
        menu.OnBackButtonPressed();
        
    }

    public void OnMayBe()
    {
        menu.SetIgnoreInput(false);
        menu.OnBackButtonPressed();
    }

    public void OnDontShow()
    {
        menu.SetIgnoreInput(false);
        PreferenceManager.HasRatedUs = true;
        menu.OnBackButtonPressed();
    }

}
