/*
 * Drives the mission selection menu by rebuilding one button window per mission of the chosen
 * episode. It marks each mission locked or selected from the saved latest level, then copies the
 * chosen mission's texts and rewards into Constants for play. Mission numbers are one-based, and
 * an index into _LevelData is the mission number minus one minus LevelToUnlockEpisode.
 * Sniper3DLevelWindow stores the index plus that offset, so clicks round-trip to the same entry.
 * CurrentLevel holds the chosen mission and EpisodeNum the zero-based episode; both must be set
 * before the play and click handlers index the data.
 */
#region

using System.Collections;
using UnityEngine;
using System.Collections.Generic;

#endregion

public class Sniper3DLevelManager : MonoBehaviour
{
    [Tooltip("Is Level Panel Grid or Scroll")] public bool isScrollablePanel = false;
    [Tooltip("Level Button Object to be created in LevelButtonContainer")] public GameObject LevelButtonPrefab;
    [Tooltip("The Parent Container of LevelButtons")] public GameObject LevelButtonContainer;
    [Tooltip("Level Info For All Episodes")] public Sniper3dEpisodeInfo _EpisodeInfo;
    public Sniper3dEpisodeInfo _BossEpisodeInfo; 

    private MainMenuManager MenuScript;
    public AnimateTweenUsingPositionArray IAPScreen;
    private int EpisodeNum = 0;
    private int SelectedGunID;
    private int OtherGunID;
    private int CurrentLevel;
    private bool IsStart;
    private int TrainingLevelsPlayed;

    public IEnumerator Start()
    {
        // After the short delay, selects the latest mission so Constants already hold its data
        // before any window is clicked.
        yield return new WaitForSeconds(0.2f);
        MenuScript = MainMenuManager.Instance;
        MenuScript.LevelsEpisode = GetComponent<AnimateTweenUsingPositionArray>();
        SetLatestLevel();
    }

    public void GenerateLevelsPanelForEpisode(int _episodeNum)
    {
        // Episode numbers are one-based; zero or less leaves the panel unchanged.
        if (_episodeNum < 1)
            return;
        EpisodeNum = _episodeNum - 1;
        IsStart = true;
		CurrentLevel = GetLatestLevel();

        int lvl = PreferenceManager.getLatestLevel();
        for (var i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            // Example: with LevelToUnlockEpisode 0 and a saved latest level of 3, entries 0 to 3
            // are unlocked and entry 3 is selected.
            if (lvl >= i + _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = false;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = true;
            }

            if (i + _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode == lvl)
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            else
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
        }
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();
        if (windows != null)
        {
            if (windows.Length > 0)
            {
                foreach (var window in windows)
                {
                    // Destroy takes effect only at the end of the frame, so each old window is
                    // detached first to keep the GetComponentsInChildren call below from finding
                    // it again.
                    window.transform.parent = null;
                    Destroy(window.gameObject);
                }
            }
        }
        for (var i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            var _LevelButton = Instantiate(LevelButtonPrefab);
            _LevelButton.transform.parent = LevelButtonContainer.transform;
            _LevelButton.transform.localScale = new Vector3(1, 1, 1);
        }
        windows = null;
        // Windows are matched to entries by the order GetComponentsInChildren returns them, so
        // window n shows entry n.
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();

        var Index = 0;
        foreach (var window in windows)
        {
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], Index);
            Index++;
        }
        if (isScrollablePanel)
            ScrollToCurrent();
    }

    public void ScrollToCurrent()
    {
        // Example: CurrentLevel 5 moves the content 2 × 250 + 300 = 800 units left; the modulo
        // wraps, so CurrentLevel 30 moves it only 300. Levels 1 and 2 leave it where it is.
        if (CurrentLevel >= 3)
        {
            ContentWindow.localPosition = new Vector3(0, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
            ContentWindow.localPosition += Vector3.left*(((CurrentLevel - 3) % 27)*250 + 300f);
        }
    }

    public void AvoidLockedLevelShow()
    {
        // Pulls CurrentLevel back to the latest unlocked mission when it points beyond it, then
        // logs the zero-based mission number.
        if (CurrentLevel - 1 > GetLatestLevel())
        {
            CurrentLevel = GetLatestLevel();
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Missions" + (CurrentLevel - 1), ":Play");
    }
    public int ReturnLevelForGA()
    {
        return CurrentLevel - 1;
    }

    private void Update()
    {
    }

    private void OnPlayButtonPressed()
    {
        GunBuyStoreTutorial storeTutorial = FindObjectOfType<GunBuyStoreTutorial>();
        if (storeTutorial != null)
        {
            LeanTween.cancel(storeTutorial.StartButtonEp1.gameObject);
        }
        Constants.Selected_Level = CurrentLevel;
        // Missions 16 and above turn on the second environment, lower ones the first.
        if ((Constants.Selected_Level - 1) > 14)
        {
            FindObjectOfType<EnvironmentManager>().TurnOnEnvironment2();
        }
        else
        {
            FindObjectOfType<EnvironmentManager>().TurnOnEnvironment1();
        }
        Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
        // Example: CurrentLevel 5 with LevelToUnlockEpisode 0 reads entry 4.
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[(CurrentLevel - 1) -
                                                                       _EpisodeInfo._EpisodeData[EpisodeNum]
                                                                           .LevelToUnlockEpisode]);
        Play();
    }

    private void Play()
    {
        FindObjectOfType<MainMenu>().SendMessage("OnPlayButtonPressed");
    }

    public void OnLevelWindowClicked()
    {
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Missions;
        CurrentLevel = Constants.Selected_Level;
        // Constants.Selected_Level was just set by the clicked window to its LevelID plus one, so
        // this index lands on that window's entry.
        for (var i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            if (i == CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode)
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            else
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
        }
        // Every window is refreshed so the old selection is cleared and the new one highlighted.
        var Index = 0;
        foreach (var window in windows)
        {
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], Index);
            Index++;
        }
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[(CurrentLevel - 1) -
                                                                       _EpisodeInfo._EpisodeData[EpisodeNum]
                                                                           .LevelToUnlockEpisode]);
    }

    public void setLevelInfoInConstants()
    {
        // Always reads episode 0 of the mission or boss data, whatever EpisodeNum holds; any other
        // level type leaves Constants unchanged.
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            LevelSelected(_EpisodeInfo._EpisodeData[0]._LevelData[Constants.Selected_Level - 1]);
        }
        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
        {
            LevelSelected(_BossEpisodeInfo._EpisodeData[0]._LevelData[SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel - 1]);
        }
    }
    /// <summary>
    /// Copies the briefing texts, rewards and target image of one entry into Constants; CashCost is
    /// stored as the cash reward.
    /// </summary>
    public void LevelSelected(Sniper3DLevelData data)
    {
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;
        Constants.FailMessage = data.FailCaseMessage;

        Constants.TargetImageType = (int)data.imageType;
        Constants.CashReward = data.CashCost;
        //Level Start Popup
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MissionXP;

        Constants.supportingCharacter = data.supportingCharacter;
    }


	public void OpenSurvivalLevel(){
		FindObjectOfType<MainMenu>().SendMessage("OnPlayButtonPressed");
	}

    /// <summary>
    /// Sets only the reward, message and XP from an index into the current episode. It takes the
    /// mission number from CurrentLevel and marks the level as needing a sniper.
    /// </summary>
    public void LevelSelected(int index)
    {
        var _LevelData = _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[index];
        Constants.CashReward = _LevelData.CashCost;
        Constants.Level_Message = _LevelData.Message1;
        Constants.Level_XP = _LevelData.MissionXP;
        Constants.Selected_Level = CurrentLevel;
        Constants.CurrentLevelRequiresSniper = true;
    }

    // Selects the latest unlocked mission, as its window would.
    public void SetLatestLevel()
    {
        CurrentLevel = GetLatestLevel();
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Missions;
        Constants.Selected_Level = CurrentLevel;
        Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1]);
    }

    public int GetLatestLevel()
    {
        // Until the gameplay tutorial is done, only mission 1 counts as latest.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            return 1;
        int lvl = PreferenceManager.getLatestLevel();
        int latest = 0;
        // The result is the saved level plus one, capped at the episode size: a saved 4 gives 5, a
        // saved 50 with 30 entries gives 30, and a negative saved value gives 0.
        for (var i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            if(lvl >= i)
            {
                latest = i + 1;
            }
        }
        return latest;
    }

    /// <summary>
    /// Hides the first window whose LevelID is 0 and nudges the content one unit left.
    /// </summary>
    private void DisableTutorial()
    {
        foreach (var window in windows)
        {
            if (window.LevelID == 0)
            {
                window.gameObject.SetActive(false);
                ContentWindow.localPosition += Vector3.left;
                break;
            }
        }
    }

    /// <summary>
    /// Filled by GenerateLevelsPanelForEpisode; OnLevelWindowClicked and DisableTutorial iterate
    /// it, so they need a panel built first.
    /// </summary>
    private Sniper3DLevelWindow[] windows;
    public Transform ContentWindow;
}
