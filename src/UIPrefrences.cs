/*
 * Stores the player's gold, gems, energy, XP, leaderboard score and rate-us flag in PlayerPrefs
 * behind static properties. Each getter first writes a default when its key is missing (250 gold,
 * 10 gems, full energy, zero or false for the rest) and then reads the stored value, so the static
 * fields only cache the last read or write. A table of cumulative thresholds turns total XP into a
 * level.
 */
using UnityEngine;

public class UIPrefrences {

    static int gold;
    static int gems;
    static float energy;
    static float xp;
    static bool isRateUs;

    // leaderboard
    static int leaderboardScore;

    /// <summary>
    /// The Energy setter lowers any larger value to this cap before storing it.
    /// </summary>
    public const float maxEnergy = 10f;

    public static int Gold
    {
        get
        {
            if (!PlayerPrefs.HasKey("total_gold"))
            {
                PlayerPrefs.SetInt("total_gold", 250);
            }

            gold = PlayerPrefs.GetInt("total_gold", 250); 
            return gold;
        }
        set
        {
            gold = value;
            PlayerPrefs.SetInt("total_gold", gold);
        }
    }

    public static int LeaderboardScore
    {
        get
        {
            if (!PlayerPrefs.HasKey("leaderboard_score"))
            {
                PlayerPrefs.SetInt("leaderboard_score", 0);
            }

            leaderboardScore = PlayerPrefs.GetInt("leaderboard_score");
            return leaderboardScore;
        }
        set
        {
            leaderboardScore = value;
            PlayerPrefs.SetInt("leaderboard_score", leaderboardScore);
        }
    }

    public static int Gems
    {
        get
        {
            if (!PlayerPrefs.HasKey("total_gems"))
            {
                PlayerPrefs.SetInt("total_gems", 10);
            }

            gems = PlayerPrefs.GetInt("total_gems"); 
            return gems;
        }
        set
        {
            gems = value;
            PlayerPrefs.SetInt("total_gems", gems);
        }
    }

    public static float Energy
    {
        get
        {
            if (!PlayerPrefs.HasKey("total_energy"))
            {
                PlayerPrefs.SetFloat("total_energy", maxEnergy);
            }

            energy = PlayerPrefs.GetFloat("total_energy");
            return energy;
        }
        set
        {
            energy = value;
            // Example: setting 12 stores 10.
            energy = (energy > maxEnergy) ? maxEnergy : energy;
            PlayerPrefs.SetFloat("total_energy", energy);
        }
    }

    public static float Xp
    {
        get
        {
            if (!PlayerPrefs.HasKey("total_xp"))
            {
                PlayerPrefs.SetFloat("total_xp", 0f);
            }

            xp = PlayerPrefs.GetFloat("total_xp");
            return xp;
        }
        set
        {
            xp = value;
            PlayerPrefs.SetFloat("total_xp", xp);
        }
    }

    public static bool IsRateUs
    {
        get
        {
            if (!PlayerPrefs.HasKey("is_rate_us"))
            {
                PlayerPrefs.SetInt("is_rate_us", 0);
            }

            // Stored as 1 or 0 because PlayerPrefs has no bool type; any other stored integer
            // reads as false.
            isRateUs = PlayerPrefs.GetInt("is_rate_us") == 1;
            return isRateUs;
        }
        set
        {
            isRateUs = value;

            PlayerPrefs.SetInt("is_rate_us", (isRateUs) ? 1 : 0);
        }
    }

    /// <summary>
    /// Cumulative XP thresholds; the level is the index of the first threshold above the current
    /// XP.
    /// </summary>
    private static float [] xpAtLevel = new float[]
    {
        0
        , 10
        , 30
        , 80
        , 160
        , 320
        , 550
        , 870
        , 1100
        , 1500
        , 2000
        , 2750
        , 3600
        , 4500
        , 5550
        , 6800
    };

    public static int GetCurrentXpLevel()
    {
        // Starts at the table length, 16, so XP of 6800 or more reports the top level; XP 0 gives
        // level 1 because 0 is not below the first entry.
        int xpLevel = xpAtLevel.Length;
        for(int i = 0; i < xpAtLevel.Length; i++)
        {
            if(Xp < xpAtLevel[i])
            {
                xpLevel = i;
                break;
            }
        }

        return xpLevel;
    }

    public static bool UpdateXpValue(float gainedXp)
    {
        int currentLevel = GetCurrentXpLevel();
        // Goes through the Xp property, so it reads and writes PlayerPrefs; XP 25 (level 2) plus
        // 10 reaches 35, level 3, and returns true.
        Xp += gainedXp;
        int newLevel = GetCurrentXpLevel();
        if(newLevel > currentLevel)
        {
            return true;
        }
        return false;
    }

    public static float GetXpAtLevel()
    {
        int level = GetCurrentXpLevel();
        // Level 16 has no entry, so the index is capped at the last threshold, 6800.
        return xpAtLevel[Mathf.Min(level, xpAtLevel.Length - 1)];
    }
}
