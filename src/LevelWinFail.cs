/*
 * Builds the end-of-level result screen. When enabled, it reads the shared Constants state, where
 * isGameOver marks a loss, and works out cash, gold, XP and kill points. It then toggles the win
 * or fail widgets, records analytics and tutorial progress, adds to the leaderboard score and
 * sends the mission result to the server. The panels slide in and the result sounds play only
 * after that server call reports success, and a failed call is retried until it succeeds. Unity
 * runs OnEnable before Start, so the rewards are already computed when Start schedules the
 * end-of-level ad and the environment props. The retry, next and main-menu handlers each reset the
 * shared Constants counters before loading LoadingScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class LevelWinFail : MonoBehaviour
{
    /// <summary>
    /// Slid to tween position 0 by ServerCallMissionComplete, only after the server accepts the
    /// result.
    /// </summary>
    public AnimateTweenUsingPositionArray MainScreen;
    public AnimateTweenUsingPositionArray BottomArea;
    public AnimateTweenUsingPositionArray Leaderboard;
    public AnimateTweenUsingPositionArray Buttons;

    /// <summary>
    /// Hidden in SetValues so the PvP pause control does not stay on the result screen.
    /// </summary>
    public GameObject pvpPauseButton;

    /// <summary>
    /// Only one of the two backgrounds is shown, chosen by Constants.isGameOver once the server
    /// call succeeds.
    /// </summary>
    public GameObject bgscreenWin;
    public GameObject bgscreenFail;

    /// <summary>
    /// In multiplayer mode Start hides GameplayStats and shows MultiplayerStats; SetValues has
    /// already filled both by then.
    /// </summary>
    public GameObject GameplayStats;
    public GameObject MultiplayerStats;


    /*Gameplay Stats*/
    public Text HeadShotKillsText;
    public Text MatchKillsText;
    /// <summary>
    /// Shown only in multiplayer as "# " followed by the remaining enemy units plus one, so 2 units
    /// left reads "# 3".
    /// </summary>
    public Text multiplayerRankText;
    /// <summary>
    /// Holds the level cash after a win and "0" after a loss.
    /// </summary>
    public Text CashReward;
    public Text TimeBonusText;
    public Text AccuracyText;
    public Text HeadShots;
    /// <summary>
    /// Counts up from 0 to the final cash in animateRewardValues after a win; after a loss it is
    /// fixed at a red "0".
    /// </summary>
    public Text TotalReward;
    public Text TotalRewardGems;



    public Text Message;
    public Text totalKP;

    public GameObject WinTitle;

    public GameObject LoseTitle;
    public GameObject MenuButton;

    public GameObject HudItems;
    public GameObject GameItems;

    /// <summary>
    /// Shown after a win and hidden after a loss.
    /// </summary>
    public GameObject rewardedADBtn;
    /// <summary>
    /// Energy-cost badge that animateEnergyIcon floats upward and then destroys, so it can animate
    /// only once per screen instance.
    /// </summary>
    public GameObject energyIcon;

    public Text energyIconText;




    /// <summary>
    /// Message shown for 1.5 s when the rewarded video is pressed before an ad is loaded.
    /// </summary>
    public GameObject AdNotAvailableText;
    public GameObject Bike;
    /// <summary>
    /// Popup that shows "+amount" after a rewarded video grants cash.
    /// </summary>
    public AnimateTweenUsingPositionArray RewardPopUp;
    public Text RewardPopUpText;

    private int reward;
    private int xp;

    public Text connectingScreenTxt;

    /// <summary>
    /// Enabled after a single-player win and disabled after any loss; multiplayer wins leave them
    /// unchanged.
    /// </summary>
    public Transform[] WinContextComponents;
    /// <summary>
    /// The reverse of the win set, except in multiplayer losses, where element 0 stays hidden and
    /// the rest are shown.
    /// </summary>
    public Transform[] FailContextComponents;

    /// <summary>
    /// Dialog slid in after a loss when the promo-weapon conditions checked in
    /// ServerCallMissionComplete all hold.
    /// </summary>
    public AnimateTweenUsingPositionArray retryOnlyDialouge;
    private Sniper3dEpisodeInfo _EpisodeInfo;
    /// <summary>
    /// Gate for the rewarded-video button. It is cleared while the ad-not-available message
    /// animates and restored 1.5 s later.
    /// </summary>
    private bool canClick = true;
    /// <summary>
    /// Delay read by ServerCallMissionComplete only on a loss. OnEnable sets it to 0 whenever the
    /// game is over, so the 4 s default is never used on that path.
    /// </summary>
    float waitTime = 4f;
    VehicleSoundsManager vehicleSoundManager;



    /// <summary>
    /// Assigned in OnEnable before SetValues runs, because SetValues divides its totalEnemies by
    /// the bullets fired.
    /// </summary>
    private Sniper3DEnemyHandler enemyhandler;
    /// <summary>
    /// Fragment of a scene name. A loaded scene whose name contains it earns one kill point.
    /// </summary>
    private const string TrainingLevel = "TrainingLevel";

    public AnimateTweenUsingPositionArray MissionCash;
    public AnimateTweenUsingPositionArray TimeBonusCash;
    public AnimateTweenUsingPositionArray AccuracyCash;
    public AnimateTweenUsingPositionArray HeadShotCash;

    /// <summary>
    /// Time bonus and accuracy score, computed in SetValues from GameManager data and shown only on
    /// a win.
    /// </summary>
    float timeBonusValue;
    float AccuracyValue;

    bool IsMissionAFailure = false;
    int goldReward = 1000;
    /// <summary>
    /// Cash passed to the server for this level, 0 on a loss. A rewarded video grants this same
    /// amount again.
    /// </summary>
    int TotalPlayerRewardCash;
    

    /// <summary>
    /// Makes sure a rewarded-ad load is requested only on the first press that finds no ad ready.
    /// </summary>
    bool isRewardedVideoPressedFirstTime = true;

    /// <summary>
    /// Restores Time.timeScale to 1, stops truck audio, hides any gameplay tutorial manager and
    /// flags the mission as ended. The ad is shown after 5 s and props are re-enabled after 1 s
    /// through Invoke, which finds methods by their string names, so renaming those methods breaks
    /// the calls.
    /// </summary>
    void Start()
    {
        vehicleSoundManager = FindObjectOfType<VehicleSoundsManager>();
        if (vehicleSoundManager)
        {
            vehicleSoundManager.stopTruckSound();
        }
        if (Constants.isMultiplayerMode)
        {
            GameplayStats.SetActive(false);
            MultiplayerStats.SetActive(true);
        }
        Time.timeScale = 1f;
        _EpisodeInfo = FindObjectOfType<Sniper3dEpisodeInfo>();
        if (FindObjectOfType<Sniper3DGameplayTutorialManager>())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().gameObject.SetActive(false);
        }
        Constants.missionEnded = true;
        // Any exception from deactivating Bike, for example when no object is assigned, is
        // swallowed so the rest of Start still runs.
        try
        {
            Bike.SetActive(false);
        }
        catch (System.Exception) { }

        Invoke("ShowLevelEndAdWithDelay", 5f);

        Invoke("enableProps", 1f);

        if (Constants.isMultiplayerMode)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("PVP:GameplayScreen:Round1:ResultScreen");
        }
    }


    /// <summary>
    /// Invoked by name from Start 5 s after the screen opens. It asks the ad handler for the
    /// level-end ad and for a cross-promotion keyed to the selected level.
    /// </summary>
    public void ShowLevelEndAdWithDelay()
    {
        SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowLevelEndAd();
        SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowCrossPromotionOnNoInventory(Constants.Selected_Level);
    }



    // Update is called once per frame
    void Update() { }

    /// <summary>
    /// Invoked by name 1 s after Start. It does nothing when the scene has no EnvironmentManager.
    /// </summary>
    void enableProps()
    {
        if (FindObjectOfType<EnvironmentManager>())
        {
            FindObjectOfType<EnvironmentManager>().EnableProps();
        }
    }

    /// <summary>
    /// Called before Start. The order of steps matters: enemyhandler must be found before SetValues
    /// reads it, and the HUD is hidden and the game resumed before the results are computed. Every
    /// enable also adds one hunt to the stored count.
    /// </summary>
    void OnEnable()
    {
        enemyhandler = FindObjectOfType<Sniper3DEnemyHandler>();
        Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;

        if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
        {
            Constants.hasPlayedWithPromo = true;
        }
        Methods.resumeGame();
        PreferenceManager.setHuntsNumber((PreferenceManager.getHuntsNumber() + 1));
        HudItems.SetActive(false);
        GameItems.SetActive(false);
        Constants.BeginPressed = false;
        SetValues();

        // On a loss both branches set waitTime to 0, which ServerCallMissionComplete later reads
        // for its delay.
        if (Constants.isGameOver)
        {
            if (Constants.isDeadByBite)
            {
                Constants.isDeadByBite = false;  
                waitTime = 0f;
            }
            else
            {
                waitTime = .0f;
            }
            Invoke("ShowLevelWinFail", waitTime);
        }
    }

    void ShowLevelWinFail()
    {
    }

    /// <summary>
    /// Asks the ad handler to show an ad. Every navigation handler below calls this first.
    /// </summary>
    void ShowAdd()
    {
        Debug.Log("Mopub show request to admanager");
        SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowAd();
    }

    /// <summary>
    /// Opens level selection through MenuManager without resetting any Constants state.
    /// </summary>
    public void OnMissionsButton()
    {
        SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.LEVELSELECTION);
    }

    /// <summary>
    /// Returns to the menu through LoadingScene. It shows an ad, resets Constants and the kill
    /// counters, and switches to menu music. It also disconnects and destroys any
    /// MultiplayerManager and marks the PvP tutorial as seen if it was running.
    /// </summary>
    public void OnMainMenu()
    {
        Constants.isComingFromLevels = true;
        ShowAdd();

        if (Constants.isMultiplayerMode)
        {
            Constants.isMultiplayerAdLoadCalled = false;
        }

        Constants.reset();
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopAllSounds();
            SoundManager.GetInstance().Play(SoundManager.Sound.MENU_BG);
        }
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;
        // isComingFromTutorial is set while the game tutorial has not been shown; otherwise
        // isComingFromGameplay is set only when a suggestion screen or promo is pending.
        if (!(PreferenceManager.getGameTutorialShowin()))
        {
            Constants.isComingFromTutorial = true;
        }
        else if (Constants.shoulShowSuggestionScreen || Constants.hasPlayedWithPromo)
        {
            Constants.isComingFromGameplay = true;
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Menu", ":Play");
        var multiplayerManager = GameObject.FindObjectOfType<MultiplayerManager>();
        if (multiplayerManager)
        {
            multiplayerManager.DisconnectFromPhoton();
            Destroy(multiplayerManager.gameObject);
        }
        if (Constants.isMultiplayerMode && Constants.pvpTutorialPlaying)
        {
            Constants.pvpTutorialPlaying = false;
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughPVPTutorial(true);
        }

        SwitchScreenScript.Target = "Menu";
        Application.LoadLevel("LoadingScene");
    }


    /// <summary>
    /// Schedules OnRetry by name after the given number of seconds.
    /// </summary>
    public void RestartMissionAfterTime(float time)
    {
        Invoke("OnRetry", time);
    }

    public void RestartMission()
    {
        OnRetry();
    }

    /// <summary>
    /// Boss levels relabel the badge "-2", while other levels keep its existing text. The badge
    /// rises 100 units over 1.5 s and is destroyed as the tween ends.
    /// </summary>
    void animateEnergyIcon()
    {
        if (energyIcon)
        {
            if(SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                energyIconText.text = "-2";
            }
            energyIcon.SetActive(true);
            LeanTween.moveLocalY(energyIcon, energyIcon.transform.localPosition.y + 100, 1.5f);
            Destroy(energyIcon, 1.5f);
        }
    }

    void LoadLevel()
    {
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// Resets Constants and the kill counters, then syncs a mission start with the server when at
    /// least one energy unit is available. The Contains check appends Retry to EventFlowString only
    /// once per flow.
    /// </summary>
    public void OnRetry()
    {
        ShowAdd();
        Constants.reset();
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;
        if (!Constants.EventFlowString.Contains("Retry"))
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":Retry", "FreeDialogue");

        // Without enough energy the player goes through OnNext. That returns to the menu, except
        // for single-player missions at level 1 or lower.
        if (EnergyManager.HasEnoughEnergyToPlay(1))
        {
            animateEnergyIcon();
            ServerCallHandler.SyncMissionStart(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, 1, Constants.Selected_Level, (ServerConstants.ResponceStatusCodes code, string msg) =>
            {
                switch (code)
                {
                    // Energy is spent only after the server confirms the start. The current scene
                    // then becomes the loading target and loads 1 s later through Invoke.
                    case ServerConstants.ResponceStatusCodes.Success:
                        EnergyManager.UseEnergy();
                        Constants.Bullet_Fired = 0;
                        SwitchScreenScript.Target = "" + Application.loadedLevelName;
                        Invoke("LoadLevel", 1f);
                        break;
                    // The server can also report too little energy even after the local check
                    // passed; this case is routed to OnNext as well.
                    case ServerConstants.ResponceStatusCodes.NotEnoughEnergy:
                        OnNext();
                        break;
                    // Any other response code runs OnRetry again, which shows another ad and
                    // resends the start request.
                    default:
                        OnRetry();
                        break;
                }
            });

        }
        else
        {
            OnNext();
        }
    }

    void OnMoreGames()
    {
    }

    /// <summary>
    /// Does nothing while canClick is false. If no rewarded ad is loaded, it requests one on the
    /// first press only, then shows the not-available message. Otherwise it plays the video with
    /// AddReward as its callback.
    /// </summary>
    public void OnRewardedVideoButton()
    {
        if (canClick)
        {
            if (!TapdaqManager.IsRewardedAdLoaded) 
            {
                if (isRewardedVideoPressedFirstTime)
                {
                    SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
                    isRewardedVideoPressedFirstTime = false;
                }

                canClick = false;
                AdNotAvailableText.SetActive(true);
                // The message is placed at local y 30 and tweened to y 130 over 1.5 s, the same
                // time after which disableAdNotAvailableText hides it and re-enables clicks.
                AdNotAvailableText.transform.localPosition = new Vector3(AdNotAvailableText.transform.localPosition.x,30,AdNotAvailableText.transform.localPosition.z);
                LeanTween.moveLocalY(AdNotAvailableText, AdNotAvailableText.transform.localPosition.y + 100, 1.5f);
                Invoke("disableAdNotAvailableText", 1.5f);
            }
            else
            {
                SingeltonBase<TapdaqManager>.Instance.ShowRewardedVideo(AddReward);
            }
        }
    }

    /// <summary>
    /// Runs by name 1.5 s after a failed rewarded-video press and restores the button.
    /// </summary>
    void disableAdNotAvailableText()
    {
        canClick = true;
        AdNotAvailableText.SetActive(false);
    }

    //EVENT
    void AddReward(Tapdaq.TDVideoReward type)
    {
        // Grants TotalPlayerRewardCash again whatever reward type is passed in, so a 200-cash win
        // yields another 200 and a loss yields 0. A new rewarded ad is then requested for the next
        // press.
        Constants.incrementPlayerCash(TotalPlayerRewardCash);

        if (RewardPopUpText && RewardPopUp)
        {
            // The popup is shown only when both its text and its tween are assigned.
            RewardPopUpText.text = string.Empty;
            RewardPopUpText.text = "+" + TotalPlayerRewardCash.ToString();
            RewardPopUp.MoveToPostion(0, false, 0f);
        }
        SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
    }

    /// <summary>
    /// Logs a Victory:Next event for mission, endless or boss levels, shows an ad and resets
    /// Constants and the kill counters. It then either starts the next early mission directly or
    /// returns to the menu, disconnecting any multiplayer session on the way.
    /// </summary>
    public void OnNext()
    {
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopAllSounds();
            SoundManager.GetInstance().Play(SoundManager.Sound.MENU_BG);
        }
        Constants.isComingFromLevels = true;
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Victory:Next");
        }
        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":Victory:Next");
        }
        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel.ToString() + ":Victory:Next");
        }
        ShowAdd();
        Constants.reset();
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;
        if (!(PreferenceManager.getGameTutorialShowin()))
        {
            Constants.isComingFromTutorial = true;
        }
        else
        {
            Constants.isComingFromGameplay = true;
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":Next", "TutorialComplete");

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Next", ":Play");


        // Single-player missions at level 1 or lower go straight to GameplayScene with
        // Selected_Level raised by one, so finishing level 1 loads level 2. All other cases return
        // to the menu.
        if (Constants.Selected_Level <= 1 && !Constants.isMultiplayerMode && SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            SwitchScreenScript.Target = "GameplayScene";
            Constants.Selected_Level++;
        }
        else
        {
            SwitchScreenScript.Target = "Menu";
        }

        if (Constants.isMultiplayerMode)
        {
            Constants.isMultiplayerAdLoadCalled = false;
        }

        var multiplayerManager = GameObject.FindObjectOfType<MultiplayerManager>();
        if (multiplayerManager)
        {
            multiplayerManager.DisconnectFromPhoton();
            Destroy(multiplayerManager.gameObject);
        }
        if (Constants.isMultiplayerMode && Constants.pvpTutorialPlaying)
        {
            Constants.pvpTutorialPlaying = false;
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughPVPTutorial(true);
        }

        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// Copies the level data's text and reward fields into the shared Constants and marks the level
    /// as requiring the sniper.
    /// </summary>
    void setMissionDetails(Sniper3DLevelData data)
    {
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;
        Constants.FailMessage = data.FailCaseMessage;
        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MissionXP;

        Constants.CurrentLevelRequiresSniper = true;
    }

    /// <summary>
    /// Computes every reward figure, updates tutorial and level progress, fills the labels, logs
    /// analytics, adds to the leaderboard score and starts the server call. It reads
    /// Constants.isGameOver throughout, so that flag must be final before OnEnable runs.
    /// </summary>
    void SetValues()
    {
        if (Constants.isMultiplayerMode)
        {
            //Destroy the level ai bots
            disableAllAIScripts();
        }

        // For missions the selected sniper level is kept equal to Selected_Level, so later checks
        // on either value agree.
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
            SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel = Constants.Selected_Level;
        int cash;
        int xp;
        // Levels 1 and 2 use fixed rewards of 195 and 198 cash with 100 XP; later levels take
        // CashReward and Level_XP from Constants.
        if (Constants.Selected_Level == 1)
        {
            cash = 195;
            xp = 100;
        }
        else if (Constants.Selected_Level == 2)
        {
            cash = 198;
            xp = 100;
        }
        else
        {
            cash = Constants.CashReward;
            xp = Constants.Level_XP;
        }
        if (pvpPauseButton)
        {
            pvpPauseButton.SetActive(false);
        }
        // Gold starts as the headshot count and is zeroed below for replayed missions and for
        // losses.
        int gold = Constants.HeadShots;
        int killps;

        float completeMissionTime = 0f;
        float bulletFired = 0f;
        // Without a GameManager, both time and bullet count stay 0.
        if (GameManager.Instance != null)
        {
            completeMissionTime = GameManager.Instance.getMissionCompleteTime();
            bulletFired = GameManager.Instance.getBulletsFired();
        }
        // The bonus is 1000 divided by the completion seconds, rounded and clamped to 10..100. For
        // example, 25 s gives 40, 5 s gives 200 clamped to 100, 200 s gives 5 raised to 10, and 0
        // s gives infinity clamped to 100.
        timeBonusValue = Mathf.Clamp(Mathf.Round(1000 / completeMissionTime), 10, 100);
        // The score is enemies per bullet times 10, rounded: 6 enemies and 12 bullets give 5. With
        // no bullets fired the result is infinite, which the win branch later turns into 0.
        AccuracyValue = Mathf.Round((enemyhandler.totalEnemies / bulletFired) * 10);

        if (Application.loadedLevelName.Contains(TrainingLevel))
            killps = 1;
        else
            killps = 0;


        if (xp == 0)
            IsMissionAFailure = true;

        // Evaluated before the tutorial flags below are set, so it reflects progress from before
        // this result. It is true only while the matching tutorial level has not yet been marked
        // as passed.
        bool levelIsTutorial = false;
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() == false ||
            Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2() == false ||
            Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() == false)

        {
            levelIsTutorial = true;
        }

        else if ((Constants.Selected_Level - 1) >= 3)
        {
            levelIsTutorial = false;
        }

        // These two tutorials are marked as passed on any result, win or loss, of their level.
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2() == false)
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() == false)
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
        }

        // The piercing tutorial counts as passed only on a result after a recorded failure. The
        // loss branch records that failure later in this method, so the first loss sets the flag
        // and the next result on that level completes the tutorial.
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.PiercingTutorialNum)
        {
            if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughPiercingTutorial() == false)
            {
                if (Sniper3DTutorialPreferenceManager.GetHasFailedPiercingLevelOnce())
                {
                    Sniper3DTutorialPreferenceManager.SetHasBeenThroughPiercingTutorial(true);
                }
            }
        }

        // Any result on level 1 marks the first gameplay tutorial as passed.
        if (Constants.Selected_Level == 1)
        {
            if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() == false)
            {
                Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
            }
        }


        // Replaying a finished mission yields no XP. A first-time win instead stores the sniper
        // level as the latest level reached.
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions && PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level))
        {
            xp = 0;
        }
        else if (!Constants.isGameOver && SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            PreferenceManager.setLatestLevel(SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel);
        }
        // In single player a finished mission also yields no gold. The finished flag is written
        // only after the server call succeeds, so it still reads false on the first win.
        if (!Constants.isMultiplayerMode)
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions && PreferenceManager.GetHasFinishedLevel(SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel))
            {
                gold = 0;
            }

        print("Cash : " + cash);
        print("Gold : " + gold);
        print("KillPoints : " + killps);

        // Loss branch: it swaps to the fail widgets and logs failure analytics by mode and level
        // type. It sets reward to the level cash and hides the rewarded-video button.
        if (Constants.isGameOver)
        {
            if (!Constants.isMultiplayerMode)
            {
                foreach (Transform cachedTransform in WinContextComponents)
                {
                    cachedTransform.gameObject.SetActive(false);
                }
                foreach (Transform cachedTransform in FailContextComponents)
                {
                    cachedTransform.gameObject.SetActive(true);
                }
            }
            else
            {
                foreach (Transform cachedTransform in WinContextComponents)
                {
                    cachedTransform.gameObject.SetActive(false);
                }
                // The counter keeps only the first fail component hidden in multiplayer.
                var counter = 0;
                foreach (Transform cachedTransform in FailContextComponents)
                {
                    if(counter != 0)
                    {
                        cachedTransform.gameObject.SetActive(true);
                    }
                    else
                    {
                        cachedTransform.gameObject.SetActive(false);
                    }
                    counter++;
                }
            }
            MenuButton.SetActive(true);
            // Negative level numbers log no analytics in either branch.
            if (Constants.Selected_Level < 0)
            {
            }
            else if (Constants.isMultiplayerMode)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("PVP:GameplayScreen:Round" + Constants.MatchNumber + ":ResultScreen:PlayerLost");
                if (Constants.pvpTutorialPlaying)
                {
                    SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "CartoonEnv", "Fail", "PvPTutorial", 0);
                }
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Failure");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "CartoonEnv", "Fail", "Mission" + Constants.Selected_Level, 0);
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":Failure");
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel.ToString() + ":Failure");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "CartoonEnv", "Fail", "Boss" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, 0);
            }

            // The suggestion flag raised here on a loss is what OnMainMenu checks when choosing
            // isComingFromGameplay.
            Constants.shoulShowSuggestionScreen = true;
            LoseTitle.SetActive(true);
            WinTitle.SetActive(false);
            reward = cash;

            // The first loss on the piercing tutorial level is stored once and never cleared in
            // this code.
            if (!Sniper3DTutorialPreferenceManager.GetHasFailedPiercingLevelOnce())
            {
                if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.PiercingTutorialNum)
                {
                    Sniper3DTutorialPreferenceManager.SetHasFailedPiercingLevelOnce(true);
                }
            }

            rewardedADBtn.SetActive(false);
        }
        else
        {
            // Win branch: it logs success analytics, shows the win title and rewarded-video
            // button, and advances the selected level for missions, boss and endless levels.
            if (Constants.Selected_Level < 0)
            {
            }
            else if (Constants.isMultiplayerMode)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("PVP:GameplayScreen:Round" + Constants.MatchNumber + ":ResultScreen:PlayerWon");
                if (Constants.pvpTutorialPlaying)
                {
                    SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "CartoonEnv", "Success", "PvPTutorial", 0);
                }

            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Success");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "CartoonEnv", "Success", "Mission" + Constants.Selected_Level, 0);
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":Success");
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel.ToString() + ":Success");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "CartoonEnv", "Success", "Boss" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, 0);
            }

            LoseTitle.SetActive(false);
            WinTitle.SetActive(true);
            rewardedADBtn.SetActive(true);
            // The menu button is hidden on a tutorial level's first completion, so only the
            // forward path remains.
            if (levelIsTutorial)
            {
                MenuButton.SetActive(false);
            }

            if (!Constants.isMultiplayerMode)
            {
                foreach (Transform cachedTransform in WinContextComponents)
                {
                    cachedTransform.gameObject.SetActive(true);
                }
                foreach (Transform cachedTransform in FailContextComponents)
                {
                    cachedTransform.gameObject.SetActive(false);
                }
            }
            else
            {
                MenuButton.SetActive(true);
                foreach (Transform cachedTransform in FailContextComponents)
                {
                    cachedTransform.gameObject.SetActive(false);
                }
            }
            Constants.shoulShowSuggestionScreen = false;
            // Wins on mission, boss or endless levels advance the selected level here; PVP
            // advances below on either outcome.
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions ||
                SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss ||
                SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                Methods.LogString("BeforeIncrementselectedLevelCall");
                SingeltonBase<LevelInfoManager>.Instance.IncrementSelectedLevel();
            }

            // Boss and endless wins record a status of 1 for their previous mission, and an
            // endless win also marks the endless tutorial as passed.
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                SingeltonBase<LevelInfoManager>.Instance.PrevBossMissionStatus = 1;
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                SingeltonBase<LevelInfoManager>.Instance.PrevEndlessMissionStatus = 1;
                Sniper3DTutorialPreferenceManager.SetHasBeenThroughEndlessTutorial(true);
            }
        }

        // Multiplayer results show rank, headshots and total match kills instead of the reward
        // count-up.
        if (Constants.isMultiplayerMode)
        {
            //Logging for the game end
            SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "CartoonEnv", "Start", "PvP MatchOver", 0);
            multiplayerRankText.gameObject.SetActive(true);
            multiplayerRankText.text = "# " + (LMC.g_enemyUnitsRemaining + 1);
            HeadShotKillsText.text = Constants.HeadShots.ToString();
            MatchKillsText.text = Constants.MatchTotalKills.ToString();
        }


        // PVP advances the selected level whether the match was won or lost.
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.PVP)
        {
            Methods.LogString("BeforeIncrementselectedLevelCall2");
            SingeltonBase<LevelInfoManager>.Instance.IncrementSelectedLevel();
        }

        int totalCash = 0;


        // On a loss every reward label shows 0, with the totals drawn in red, and the XP, cash and
        // gold sent to the server are all zeroed.
        if (Constants.isGameOver)
        {
            CashReward.text = "0";
            HeadShots.text = "0";

            TotalReward.text = "0";
            TotalReward.color = new Color(1, 0, 0);

            TotalRewardGems.text = "0";
            TotalRewardGems.color = new Color(1, 0, 0);

            xp = 0;
            cash = 0;


            CashReward.text = cash.ToString();
            gold = 0;
        }
        else
        {
            // Win labels show the raw values at once; only TotalReward and TotalRewardGems are
            // animated, in animateRewardValues.
            CashReward.text = cash.ToString();
            TimeBonusText.text = timeBonusValue.ToString();
            
            if (AccuracyValue > 1000)//As Divided by 0
            {
                AccuracyValue = 0;
            }
            
            AccuracyText.text = AccuracyValue.ToString();

            // Replayed missions pay a quarter of the cash, rounded, so 400 becomes 100, and no
            // gold. Constants.HeadShots itself is cleared so its label shows 0.
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions && PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level))
            {
                Constants.HeadShots = 0;
                gold = 0;
                cash = Mathf.RoundToInt(cash * 0.25f);
            }

            HeadShots.text = Constants.HeadShots.ToString();


            totalCash = cash;


            // The count-up runs only in single player.
            if (!Constants.isMultiplayerMode)
                StartCoroutine(animateRewardValues(totalCash, gold));
        }

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingStart", "TutorialComplete");
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Result", ":Play");
        int coins;
        // Multiplayer adds the match kills to the stored PvP score. Single player adds this
        // level's cash, so a loss adds 0. Each score is submitted and then saved as the new stored
        // total.
        if (Constants.isMultiplayerMode)
        {
            coins = PreferenceManager.getPVPLeaderBoardScore() + Constants.MatchTotalKills;
            SingeltonBase<LeaderBoardManager>.Instance.OnAddScoreToLeaderBorad(coins, Constants.PVPleaderboardKey);
            PreferenceManager.setPVPLeaderBoardScore(coins);
        }
        else
        {
            coins = PreferenceManager.getLeaderBoardScore() + totalCash;
            SingeltonBase<LeaderBoardManager>.Instance.OnAddScoreToLeaderBorad(coins, Constants.CampaignleaderboardKey);
            PreferenceManager.setLeaderBoardScore(coins);
        }

        // The server is told the result was a win exactly when isGameOver is false.
        // TotalPlayerRewardCash is set right after the call starts, to the same cash value.
        StartCoroutine(ServerCallMissionComplete(totalCash, gold, killps, xp, !Constants.isGameOver));
        TotalPlayerRewardCash = totalCash;

        // Stored XP, kill-shot and hunt totals are submitted to the play-services leaderboards;
        // the hunt total already includes this screen's increment from OnEnable.
        PlayServicesManager.SubmitScoreXP(PreferenceManager.getXP());
        PlayServicesManager.SubmitScoreKILLS(PreferenceManager.getKillShots());
        PlayServicesManager.SubmitScoreHUNTS(PreferenceManager.getHuntsNumber());
    }

    /// <summary>
    /// After 2 s the total cash counts up over 0.5 s. At 2.7 s the coin sound is swapped for the
    /// cash-register sound, and at 4 s the gold counts up over 0.1 s.
    /// </summary>
    IEnumerator animateRewardValues(int totalCash, int goldToGive)
    {
        yield return new WaitForSeconds(2);
        Constants.AnimateText(this, TotalReward, 0, totalCash, 0.5f, true);
        yield return new WaitForSeconds(0.7f);
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.COIN);
            SoundManager.GetInstance().Play(SoundManager.Sound.CashRegisterSound);
        }
        yield return new WaitForSeconds(1.3f);
        Constants.AnimateText(this, TotalRewardGems, 0, goldToGive, 0.1f, false);
    }

    /// <summary>
    /// Called from SetValues in multiplayer. It destroys every MultiplayerBotAI component while
    /// leaving its GameObject in the scene.
    /// </summary>
    private void disableAllAIScripts()
    {
        var multiplayerAIScripts = GameObject.FindObjectsOfType<MultiplayerBotAI>();
        foreach (var script in multiplayerAIScripts)
        {
            Destroy(script);
        }
    }

    /// <summary>
    /// Hides the stat labels for 2 s, then reveals them one by one at 0.25 s steps, each counting
    /// up from 0 to the number already in its text. It parses label text with Convert.ToInt32, so
    /// every label must hold plain integer text or the parse throws.
    /// </summary>
    IEnumerator AnimateStats()
    {
        CashReward.gameObject.SetActive(false);
        TimeBonusText.gameObject.SetActive(false);
        AccuracyText.gameObject.SetActive(false);
        HeadShots.gameObject.SetActive(false);
        TotalReward.gameObject.SetActive(false);
        TotalRewardGems.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        CashReward.gameObject.SetActive(true);
        Constants.AnimateText(this, CashReward, 0, System.Convert.ToInt32(CashReward.text), 0.2f, true);
        yield return new WaitForSeconds(0.25f);
        TimeBonusText.gameObject.SetActive(true);
        Constants.AnimateText(this, TimeBonusText, 0, System.Convert.ToInt32(TimeBonusText.text), 0.2f, true);
        yield return new WaitForSeconds(0.25f);
        AccuracyText.gameObject.SetActive(true);
        Constants.AnimateText(this, AccuracyText, 0, System.Convert.ToInt32(AccuracyText.text), 0.2f, true);
        yield return new WaitForSeconds(0.25f);
        HeadShots.gameObject.SetActive(true);
        Constants.AnimateText(this, HeadShots, 0, System.Convert.ToInt32(HeadShots.text), 0.2f, true);
        yield return new WaitForSeconds(0.25f);
        yield return new WaitForSeconds(0.25f);
        int total = System.Convert.ToInt32(TotalReward.text);        
        TotalReward.text = "0";
        TotalRewardGems.text = "0";
        TotalReward.gameObject.SetActive(true);
        TotalRewardGems.gameObject.SetActive(true);
        // Nested tween callbacks add the time bonus to the total, then the time bonus plus
        // accuracy. Headshot gold is animated only when the headshot label is not "0".
        TimeBonusCash.MoveToPostion(0, true, 1f, new System.Action(() =>
        {
            Constants.AnimateText(this, TotalReward, 0, System.Convert.ToInt32(TimeBonusText.text), 0.2f, true);

            AccuracyCash.MoveToPostion(0, true, 1f, new System.Action(() =>
            {
                Constants.AnimateText(this, TotalReward, System.Convert.ToInt32(TimeBonusText.text), System.Convert.ToInt32(TimeBonusText.text) + System.Convert.ToInt32(AccuracyText.text), 0.2f, true);
                if(HeadShots.text != "0")
                {
                HeadShotCash.MoveToPostion(0, true, 0.3f, new System.Action(() =>
                {
                    Constants.AnimateText(this, TotalRewardGems, 0, System.Convert.ToInt32(HeadShots.text), 0.2f, true);
                }));
                }
            }));
        }));
    }

    /// <summary>
    /// Sends the final rewards to the server and, on success, reveals the result panels,
    /// backgrounds and sounds. Every other response restarts this coroutine with the same
    /// arguments, so the request repeats until it succeeds.
    /// </summary>
    IEnumerator ServerCallMissionComplete(int cashToGive, int goldToGive, int killPointsToGive, int xpToGive, bool won)
    {
        if (Constants.isGameOver)
        {
            // With waitTime set to 0 by OnEnable, the second wait is -1 s, so a loss waits about 1
            // s in total before each request.
            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(waitTime - 1f);
        }
        else
        {
            // A win waits a single frame before the request.
            yield return null;
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallSent", "TutorialComplete");
        ServerCallHandler.SyncMissionComplete(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, killPointsToGive, xpToGive, goldToGive, cashToGive, 1, Constants.Selected_Level, (ServerConstants.ResponceStatusCodes code, string msg) =>
        {
            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallReceiveSuccess", "TutorialComplete");
                    // Both branches store the same finished flag for Selected_Level, which later
                    // replays read to cut XP, gold and cash.
                    if (won)
                    {
                        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
                        {
                            PreferenceManager.SetHasFinishedLevel(Constants.Selected_Level, true);
                        }
                        else
                        {
                            PreferenceManager.SetHasFinishedLevel(Constants.Selected_Level, true);
                        }
                    }
                    else
                    {
                        // After a loss the promo weapon is offered a second time only if a
                        // discounted weapon exists and is still locked, the player has at least 11
                        // experience points, and the promo has been shown once but not twice.
                        if (Constants.discountedWeaponInfo != null && !Constants.getIsGunUnLocked((int)Constants.discountedWeaponInfo.id) && Constants.CachedServerData_GangBO.experiencePoints >= 11 && PreferenceManager.getIsPromoShown() && !PreferenceManager.getIsPromoShownTwice())
                        {
                            Constants.shouldShowPromoWeapon = true;
                            PreferenceManager.resetIsPromoShown();
                            PreferenceManager.setIsPromoShownTwice();

                            if (retryOnlyDialouge != null)
                            {
                                Constants.EventFlowString += ":FreeDialogue";
                                Constants.ReportEventFlowString();
                                retryOnlyDialouge.MoveToPostion(0);
                            }
                        }
                    }
                    // The result sound plays by name 1 s after the panels start moving.
                    Invoke("PlayWinFailSoundEffect", 1f);

                    Leaderboard.MoveToPostion(0, false, 1.5f);
                    Buttons.MoveToPostion(0, false, 1f);
                    MainScreen.MoveToPostion(0, false, 0, new System.Action(() =>
                    {
                    }));

                    // Backgrounds follow isGameOver, the same flag used to fill the labels.
                    if (Constants.isGameOver)
                    {
                        bgscreenFail.SetActive(true);
                        bgscreenWin.SetActive(false);
                    }
                    else
                    {
                        bgscreenWin.SetActive(true);
                        bgscreenFail.SetActive(false);
                    }

                    Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingEnd", "TutorialComplete");
                    break;
                default:
                    // Any non-success code logs the failure and restarts the coroutine, which
                    // waits again before the next request.
                    Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallFail", "TutorialComplete");
                    StartCoroutine(ServerCallMissionComplete(cashToGive, goldToGive, killPointsToGive, xpToGive, won));
                    break;
            }
        });
    }

    /// <summary>
    /// Invoked by name after a successful server call. It stops the gameplay and panic music, then
    /// plays the fail sound on a loss or the complete and two firework sounds on a win.
    /// </summary>
    void PlayWinFailSoundEffect()
    {
        if (SoundManager.GetInstance())
        {
            if (Constants.isGameOver)
            {
                SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
                SoundManager.GetInstance().StopSound(SoundManager.Sound.PANIC_BG);
                SoundManager.GetInstance().Play(SoundManager.Sound.FAIL);
            }
            else
            {
                SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
                SoundManager.GetInstance().StopSound(SoundManager.Sound.PANIC_BG);
                SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);
                SoundManager.GetInstance().Play(SoundManager.Sound.FIREWORK);
                SoundManager.GetInstance().Play(SoundManager.Sound.FIREWORK2);
            }
        }
    }
}
