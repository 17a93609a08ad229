/*
 * Tracks the player's level progress and game-mode choice, persisting every value through
 * PlayerPrefs. Each property getter first writes a default under its key if the key is absent,
 * then reads the stored value into a backing field, so the field only caches what PlayerPrefs
 * holds. IncrementSelectedLevel advances progress for the selected mode: in Missions it moves the
 * selection and unlock frontier and derives the boss tier from bossUnlockMissionArray, while in
 * Endless the TimesPlayedEndlessLevel setter also retunes time, props and targets.
 * GetCurrentLevelInfo turns the selected mode and 1-based level number into an entry of the
 * inspector-assigned arrays.
 */
using UnityEngine;

public class LevelInfoManager : SingeltonBase<LevelInfoManager> {


    //Types of level cutrrently
	public enum LevelType{

		/// <summary>
		/// Numbering starts at 1 so the stored default of 1 for selected_level_type means Missions;
		/// the rest follow as 2 to 5.
		/// </summary>
		Missions=1,
		Boss,
		Endless,
		SpecialOffer,
		PVP
	}

    /// <summary>
    /// Indexed by SelectedSniperLevel - 1, and the selected level can reach 25, so this array needs
    /// 25 entries.
    /// </summary>
    public LevelInfo[] sniperLevels;
    public LevelInfo[] SMGLevels;
    /// <summary>
    /// Indexed by SelectedBossLevel - 1 in GetCurrentLevelInfo.
    /// </summary>
    public LevelInfo[] bossLevels;

	private LevelInfoManager.LevelType selectedLevelType;
    private int prefSetForOldPlayers;
    private int unlockBossFirstTime;
    private int unlockEndlessFirstTime;
    /// <summary>
    /// These thresholds are compared against UnlockedSniperLevel; for example, with unlockPvPAt at
    /// 6, PvP opens once the unlocked mission reaches 6.
    /// </summary>
    private int unlockBossAt = 8;
    private int unlockEndlessAt = 1;
    private int unlockPvPAt = 6;
    private int selectedSniperLevel;
	private int unlockedSniperLevel;
	private int unlockedBossLevel;
	private int bossLevelsCompleted;
    private int selectedBossLevel;
    private int timesPlayedEndlessLevel;
    private int timesPlayedMultiplayer;
    private int prevBossMissionStatus;
    private int prevEndlessMissionStatus;
    private int numOfBossesUnlocked;
    /// <summary>
    /// Ascending mission thresholds for boss tiers 1 to 4; IncrementSelectedLevel reads indices 0
    /// to 3, so at least four entries are required. For example, an unlocked mission from 14 to 21
    /// gives tier 2.
    /// </summary>
    public int[] bossUnlockMissionArray = new int[] {7,14,22,25};
    /// <summary>
    /// Starting value that GetBaseEnemyHealth grows by 3 per endless play.
    /// </summary>
    private const int baseEnemyHealth = 28;

    private int endlessMissionTime;
    private int numOfTargetsToBeDestroyed;
    private int propsCount;
    public int UnlockBossAt
    {
        get { return unlockBossAt; }
    }

    public int UnlockEndlessAt
    {
        get { return unlockEndlessAt; }
    }

    public int UnlockPvPAt
    {
        get { return unlockPvPAt; }
    }

    public bool IsPvPUnlocked
    {
        get
        {
            return (UnlockedSniperLevel >= UnlockPvPAt);
        }
    }
    public bool IsBossUnlocked
	{
		get
		{
            return (UnlockedSniperLevel >= UnlockBossAt);
		}
	}

    public int NumOfBossesUnlocked
    {
        get
        {
            // Seeding the default on first read means HasKey is true from then on, and later reads
            // skip the write; the same pattern repeats in every property below.
            if (!PlayerPrefs.HasKey("num_bosses_unlocked")) { PlayerPrefs.SetInt("num_bosses_unlocked", 0); }
            numOfBossesUnlocked = PlayerPrefs.GetInt("num_bosses_unlocked");
            return numOfBossesUnlocked;
        }
        set
        {
            numOfBossesUnlocked = value;
            PlayerPrefs.SetInt("num_bosses_unlocked", numOfBossesUnlocked);
        }
    }
    public int UnlockBossFirstTime
    {
        get
        {
            if (!PlayerPrefs.HasKey("unlock_boss_first_time")) { PlayerPrefs.SetInt("unlock_boss_first_time", 0); }
            unlockBossFirstTime = PlayerPrefs.GetInt("unlock_boss_first_time");
            return unlockBossFirstTime;
        }
        set
        {
            unlockBossFirstTime = value;
            PlayerPrefs.SetInt("unlock_boss_first_time", unlockBossFirstTime);
        }
    }

    public int UnlockEndlessFirstTime
    {
        get
        {
            if (!PlayerPrefs.HasKey("unlock_endless_first_time")) { PlayerPrefs.SetInt("unlock_endless_first_time", 0); }
            unlockEndlessFirstTime = PlayerPrefs.GetInt("unlock_endless_first_time");
            return unlockEndlessFirstTime;
        }
        set
        {
            unlockEndlessFirstTime = value;
            PlayerPrefs.SetInt("unlock_endless_first_time", unlockEndlessFirstTime);
        }
    }

    public LevelInfoManager.LevelType SelectedLevelType
	{
		get
		{
            if (!PlayerPrefs.HasKey("selected_level_type")) { PlayerPrefs.SetInt("selected_level_type", 1); }
			// The stored int is cast without a range check, so a value outside 1 to 5 yields an
			// unnamed enum value that matches no case in IncrementSelectedLevel and is treated as
			// a sniper level by GetCurrentLevelInfo.
			selectedLevelType = (LevelType)PlayerPrefs.GetInt("selected_level_type");
			return selectedLevelType;
		}
		set
		{
			selectedLevelType = value;
			PlayerPrefs.SetInt("selected_level_type",(int)selectedLevelType);
		}
	}

    public int EndlessMissionTime
    {
        get
        {
            // Endless runs start at 120, and the TimesPlayedEndlessLevel setter subtracts 20 at
            // each milestone.
            if (!PlayerPrefs.HasKey("endless_mission_time")) { PlayerPrefs.SetInt("endless_mission_time", 120); }
            endlessMissionTime = PlayerPrefs.GetInt("endless_mission_time");
            return endlessMissionTime;
        }
        set
        {
            endlessMissionTime = value;
            PlayerPrefs.SetInt("endless_mission_time", endlessMissionTime);
        }
    }

    public int NumOfTargetsToBeDestroyed
    {
        get
        {
            if (!PlayerPrefs.HasKey("target_to_destroy")) { PlayerPrefs.SetInt("target_to_destroy", 1); }
            numOfTargetsToBeDestroyed = PlayerPrefs.GetInt("target_to_destroy");
            return numOfTargetsToBeDestroyed;
        }
        set
        {
            numOfTargetsToBeDestroyed = value;
            PlayerPrefs.SetInt("target_to_destroy", numOfTargetsToBeDestroyed);
        }
    }
    public int PropsCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("props_count")) { PlayerPrefs.SetInt("props_count",1); }
            propsCount = PlayerPrefs.GetInt("props_count");
            return propsCount;
        }
        set
        {
            propsCount = value;
            PlayerPrefs.SetInt("props_count", propsCount);
        }
    }
    public int SelectedSniperLevel
	{
		
		get
		{
            if (!PlayerPrefs.HasKey("selected_sniper_level")) { PlayerPrefs.SetInt("selected_sniper_level", 1); }
			selectedSniperLevel = PlayerPrefs.GetInt("selected_sniper_level");
            // Reading clamps the stored selection to 25 and writes the clamped value back, so an
            // over-range value set earlier is corrected on the next read.
            if (selectedSniperLevel > 25)
            {
                selectedSniperLevel = 25;
                PlayerPrefs.SetInt("selected_sniper_level", selectedSniperLevel);
            }
			return selectedSniperLevel;
		}
		set
		{
			// The setter stores any value unchecked; only the getter enforces the upper limit of
			// 25, and nothing enforces a lower limit.
			selectedSniperLevel = value;
			PlayerPrefs.SetInt("selected_sniper_level",selectedSniperLevel);
		}
	}

    public int UnlockedSniperLevel
	{
		
		get
		{
            if (!PlayerPrefs.HasKey("unlocked_sniper_level")) { PlayerPrefs.SetInt("unlocked_sniper_level", 1); }
			unlockedSniperLevel = PlayerPrefs.GetInt("unlocked_sniper_level");
			return unlockedSniperLevel;
		}
		set
		{
			unlockedSniperLevel = value;
			PlayerPrefs.SetInt("unlocked_sniper_level",unlockedSniperLevel);
		}
	}

    public int UnlockedBossLevel
	{
		get
		{
            if (!PlayerPrefs.HasKey("unlocked_boss_level")) { PlayerPrefs.SetInt("unlocked_boss_level", 1); }
			unlockedBossLevel = PlayerPrefs.GetInt("unlocked_boss_level");
			return unlockedBossLevel;
		}
		set
		{
			unlockedBossLevel = value;
			PlayerPrefs.SetInt("unlocked_boss_level",unlockedBossLevel);
		}
	}

    public int BossLevelsCompleted
	{
		get
		{
            if (!PlayerPrefs.HasKey("boss_levels_completed")) { PlayerPrefs.SetInt("boss_levels_completed", 0); }
			bossLevelsCompleted = PlayerPrefs.GetInt("boss_levels_completed");
			return bossLevelsCompleted;
		}
		set
		{
			bossLevelsCompleted = value;
			PlayerPrefs.SetInt("boss_levels_completed",bossLevelsCompleted);
		}
	}

    public int TimesPlayedEndlessLevel
    {
        get
        {
            if (!PlayerPrefs.HasKey("Times_Played_endless_level")) { PlayerPrefs.SetInt("Times_Played_endless_level", 0); }
            timesPlayedEndlessLevel = PlayerPrefs.GetInt("Times_Played_endless_level");
            return timesPlayedEndlessLevel;
        }
        set
        {
            timesPlayedEndlessLevel = value;
            // Runs on every assignment, not only increments; milestones are multiples of 5 up to
            // 25. Counting 1 to 25 hits 5, 10, 15, 20 and 25, taking the time from 120 to 20 and
            // props from 1 to 6. Setting the value to 0 also counts as a milestone.
            if (timesPlayedEndlessLevel <= 25 && timesPlayedEndlessLevel % 5 == 0)
            {
                EndlessMissionTime = EndlessMissionTime - 20;
                PropsCount = PropsCount + 1;
            }
            // Targets grow by 2 on every assignment regardless of milestones, so after 25 plays
            // the count is 1 + 50 = 51.
            NumOfTargetsToBeDestroyed = NumOfTargetsToBeDestroyed + 2;

            // The count itself is persisted after the dependent values, so a reader of this key
            // during the setter still sees the old count.
            PlayerPrefs.SetInt("Times_Played_endless_level", timesPlayedEndlessLevel);
        }
    }

    public int TimesPlayedMultiplayer
    {
        get
        {
            // Unlike the other counters, this one starts at 3 rather than 0.
            if (!PlayerPrefs.HasKey("Times_Played_multiplayer")) { PlayerPrefs.SetInt("Times_Played_multiplayer", 3); }
            timesPlayedMultiplayer = PlayerPrefs.GetInt("Times_Played_multiplayer");
            return timesPlayedMultiplayer;
        }
        set
        {
            timesPlayedMultiplayer = value;
            PlayerPrefs.SetInt("Times_Played_multiplayer", timesPlayedMultiplayer);
        }
    }
 
    public int SelectedBossLevel
	{
		get
		{
            if (!PlayerPrefs.HasKey("selected_boss_level")) { PlayerPrefs.SetInt("selected_boss_level", 1); }
			selectedBossLevel = PlayerPrefs.GetInt("selected_boss_level");
			return selectedBossLevel;
		}
		set
		{
			selectedBossLevel = value;
			PlayerPrefs.SetInt("selected_boss_level",selectedBossLevel);
		}
	}

    public int SetPreferenceForOldPlayers
    {
        get
        {
            if (!PlayerPrefs.HasKey("Preference_for_Old_Players")) { PlayerPrefs.SetInt("Preference_for_Old_Players", 0); }
            prefSetForOldPlayers = PlayerPrefs.GetInt("Preference_for_Old_Players");
            return prefSetForOldPlayers;
        }
        set
        {
            prefSetForOldPlayers = value;
            PlayerPrefs.SetInt("Preference_for_Old_Players", prefSetForOldPlayers);
        }
    }

    public int PrevBossMissionStatus
    {
        get
        {
            if (!PlayerPrefs.HasKey("prev_boss_status")) { PlayerPrefs.SetInt("prev_boss_status", 0); }
            prevBossMissionStatus = PlayerPrefs.GetInt("prev_boss_status");
            return prevBossMissionStatus;
        }
        set
        {
            prevBossMissionStatus = value;
            PlayerPrefs.SetInt("prev_boss_status", prevBossMissionStatus);
        }
    }

    public int PrevEndlessMissionStatus
    {
        get
        {
            if (!PlayerPrefs.HasKey("prev_endless_status")) { PlayerPrefs.SetInt("prev_endless_status", 0); }
            prevEndlessMissionStatus = PlayerPrefs.GetInt("prev_endless_status");
            return prevEndlessMissionStatus;
        }
        set
        {
            prevEndlessMissionStatus = value;
            PlayerPrefs.SetInt("prev_endless_status", prevEndlessMissionStatus);
        }
    }

    public int GetBaseEnemyHealth()
    {
        // Scales linearly with endless plays; after 4 plays the result is 28 + 3 * 4 = 40.
        return baseEnemyHealth+(3* TimesPlayedEndlessLevel);
    }

    public void IncrementSelectedLevel()
    {
        switch (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType)
        {
            case LevelInfoManager.LevelType.Missions:
                // A new mission unlocks only when the finished one is the current frontier and the
                // next one does not pass 25; replaying an earlier mission leaves the frontier
                // unchanged.
                if (UnlockedSniperLevel == SelectedSniperLevel && ( UnlockedSniperLevel + 1) <= 25)
                {
                    UnlockedSniperLevel = UnlockedSniperLevel + 1;
                }

                // The selection moves on independently of the unlock check, capped at 25; this
                // runs after the unlock so the frontier is already raised when the selection
                // reaches it.
                if ((SelectedSniperLevel + 1) <= 25)
                {
                    SelectedSniperLevel = SelectedSniperLevel + 1;
                }

                // The tier is recomputed from the freshly updated frontier; below the first
                // threshold, for example mission 6, UnlockedBossLevel keeps its previous value.
                // Mission 22 falls in the third band and sets tier 3.
                if (UnlockedSniperLevel >= SingeltonBase<LevelInfoManager>.Instance.bossUnlockMissionArray[0] && UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.bossUnlockMissionArray[1])
                {
                    UnlockedBossLevel = 1;
                }

                else if (UnlockedSniperLevel >= SingeltonBase<LevelInfoManager>.Instance.bossUnlockMissionArray[1] && UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.bossUnlockMissionArray[2])
                {
                    UnlockedBossLevel = 2;
                }

                else if (UnlockedSniperLevel >= SingeltonBase<LevelInfoManager>.Instance.bossUnlockMissionArray[2] && UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.bossUnlockMissionArray[3])
                {
                    UnlockedBossLevel = 3;
                }

                else if (UnlockedSniperLevel >= SingeltonBase<LevelInfoManager>.Instance.bossUnlockMissionArray[3])
                {
                    UnlockedBossLevel = 4;
                }

                break;
            // Boss and SpecialOffer runs change no stored progress here.
            case LevelInfoManager.LevelType.Boss:
                break;
            case LevelInfoManager.LevelType.Endless:
                // Goes through the setter, so this increment also applies the endless difficulty
                // changes.
                TimesPlayedEndlessLevel = TimesPlayedEndlessLevel + 1;
                break;
            case LevelInfoManager.LevelType.PVP:
                TimesPlayedMultiplayer = TimesPlayedMultiplayer + 1;
                break;
        }
    }
    public LevelInfo GetCurrentLevelInfo()
    {
        LevelInfo temp = null;
        // SelectedBossLevel defaults to 1, mapping to index 0; a stored 0 or a value past the
        // array length throws IndexOutOfRangeException.
        if (SelectedLevelType == LevelType.Boss)
            temp = bossLevels[SelectedBossLevel - 1];
        else
            temp = sniperLevels[SelectedSniperLevel - 1];
        // Any mode other than Boss, including Endless and PVP, returns the selected sniper level's
        // entry.
        return temp;    
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
