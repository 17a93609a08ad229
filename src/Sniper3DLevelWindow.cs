/*
 * Shows one mission button and reports clicks. SetWindow fills its texts and lock state from one
 * episode entry. OnLevelWindowClicked passes the mission back through Constants.Selected_Level,
 * and Sniper3DLevelManager reacts for regular levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sniper3DLevelWindow : MonoBehaviour
{
    public enum LevelType
    {
        Level,
        TrainingLevel,
        Survival,
    }
    public LevelType selectedLevelType;
    public Text CashReward;
    public Text EnergyRequired;
    public Text LevelMessage;
    public Text LevelTitle;
    public int LevelID;
    public bool IsActive;
    public bool IsSelected;
    public UnityEngine.UI.Button _LevelButton;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetWindow(Sniper3DLevelInfo levelInfo, int _LevelID)
    {
        // Stores the entry index plus the episode offset; the click handler adds one more to get
        // the one-based mission number, so with offset 0, entry 4 becomes mission 5.
        LevelID = levelInfo.LevelToUnlockEpisode +
                  _LevelID;
        if (CashReward)
            CashReward.text = levelInfo._LevelData[_LevelID].CashCost.ToString();
        if (EnergyRequired)
            EnergyRequired.text = levelInfo._LevelData[_LevelID].EnergyCost.ToString();
        if (LevelMessage)
            LevelMessage.text = levelInfo._LevelData[_LevelID].Message1;
        if (LevelTitle)
            LevelTitle.text = levelInfo._LevelData[_LevelID].Title;
        // Locked wins over selected; only an unlocked, selected entry gets the button focused.
        if (levelInfo._LevelData[_LevelID].IsLocked)
        {
            _LevelButton.interactable = false;
            IsActive = false;
            IsSelected = false;
        }
        else if (levelInfo._LevelData[_LevelID].IsSelected == false)
        {
            _LevelButton.interactable = true;
            IsActive = true;
            IsSelected = false;
        }
        else
        {
            _LevelButton.Select();
            _LevelButton.interactable = true;
            IsActive = true;
            IsSelected = true;
        }
    }


    public void OnLevelWindowClicked()
    {
        Constants.IsLevelSelected = true;
        if (SoundManager.GetInstance())
            SoundManager.GetInstance().Play(SoundManager.Sound.ButtonPress);
        Constants.Selected_Level = LevelID + 1;
        Constants.LevelType = selectedLevelType.ToString();
        // Only regular levels notify the manager; training and survival windows set only the
        // shared Constants.
        if (selectedLevelType.ToString() == LevelType.Level.ToString())
        {
            var levelManager = FindObjectOfType<Sniper3DLevelManager>();
            levelManager.OnLevelWindowClicked();
        }
    }
}
