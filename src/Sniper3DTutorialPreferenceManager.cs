/*
 * Stores one on/off flag per tutorial in PlayerPrefs, each kept as an int under its own string key
 * and reached through pairs of static get and set methods. Most getters read their key with a
 * default of 0 and return false only for 0. An absent key and a flag set to false therefore look
 * the same, and any non-zero value counts as true. Setters write 1 for true and 0 for false. Four
 * getters return true without reading their key, although their setters still write it.
 */
using UnityEngine;

public class Sniper3DTutorialPreferenceManager
{
    /// <summary>
    /// These strings are the storage identity. Renaming one makes every flag saved under the old
    /// name read as unset.
    /// </summary>
    const string SNIPER3D_GAMEPLAY_TUTORIAL = "SNIPER3D_GAMEPLAY_TUTORIAL";
    const string SNIPER3D_GAMEPLAY_TUTORIAL2 = "SNIPER3D_GAMEPLAY_TUTORIAL2";
    const string SNIPER3D_GAMEPLAY_TUTORIAL3 = "SNIPER3D_GAMEPLAY_TUTORIAL3";
    const string SNIPER3D_GAMEPLAY_PIERCING_TUTORIAL = "SNIPER3D_GAMEPLAY_PIERCING_TUTORIAL";
    const string SNIPER3D_GAMEPLAY_SPOTTER_TUTORIAL = "SNIPER3D_GAMEPLAY_SPOTTER_TUTORIAL";
    const string SNIPER3D_GAMEPLAY_SLOWMO_TUTORIAL = "SNIPER3D_GAMEPLAY_SLOWMO_TUTORIAL";
    const string SNIPER3D_GAMEPLAY_STABALIZER_TUTORIAL = "SNIPER3D_GAMEPLAY_STABALIZER_TUTORIAL";
    const string SNIPER3D_MENU_TUTORIAL = "SNIPER3D_MENU_TUTORIAL";
    const string SNIPER3D_STORE_TUTORIAL = "SNIPER3D_STORE_TUTORIAL";
    const string SNIPER3D_STORE_TUTORIAL_BUY_GUN = "SNIPER3D_STORE_TUTORIAL_BUY_GUN";
    const string SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD = "SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD";
    const string SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL = "SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL";
    const string SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL = "SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL";
    const string SNIPER3D_ENDLESS_TUTORIAL = "SNIPER3D_ENDLESS_TUTORIAL";
    const string SNIPER3D_UpgradeTutorial = "SNIPER3D_UpgradeTutorial";
    const string SNIPER3D_PVPTutorial = "SNIPER3D_PVPTutorial";
    const string SNIPER3D_BossTutorial = "SNIPER3D_BossTutorial";
    const string SNIPER3D_GAMEPLAY_HasFailedPiercingLevelOnce = "SNIPER3D_GAMEPLAY_HasFailedPiercingLevelOnce";
    const string SNIPER3D_EnergyRefillTutorial = "SNIPER3D_EnergyRefillTutorial";
    //----------------------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughGamePlayTutorial()
    {
        // The default of 0 makes a fresh install report false, while a stored 5 or -1 would both
        // report true.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughGamePlayTutorial(bool flag)
    {
        // Writing 0 for false leaves the key present rather than deleting it, but the getter reads
        // it the same as an absent key.
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
    }
    // -----------------------------------------------------------------------------------------------------

    public static bool GetHasBeenThroughGamePlayTutorial2()
    {
        // Same read rule as the first gameplay flag, applied to its own key.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughGamePlayTutorial2(bool flag)
    {
        // Setting this flag leaves the first and third gameplay keys unchanged.
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
    }

    // -----------------------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughGamePlayTutorial3()
    {
        // Reports false until SetHasBeenThroughGamePlayTutorial3 has written a non-zero value.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughGamePlayTutorial3(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
    }

    // -----------------------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughPiercingTutorial()
    {
        // Completion of the piercing tutorial is kept apart from the failed-piercing flag at the
        // end of the class, and each has its own key.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_PIERCING_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughPiercingTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_PIERCING_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_PIERCING_TUTORIAL, 0);
    }

    // ------------------------------------------------------------------------------
    public static bool GetHasBeenThroughSpotterTutorial()
    {
        // A new player reads false here because the key is absent and the default 0 is returned.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_SPOTTER_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;
        return true;
    }
    public static void SetHasBeenThroughSpotterTutorial(bool flag)
    {
        // Passing false resets the spotter flag, so the getter reports false again.
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_SPOTTER_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_SPOTTER_TUTORIAL, 0);
    }

    //----------------------------------------------------------------------------------
    public static bool GetHasBeenThroughSlowMoTutorial()
    {
        // Same 0/1 rule, applied to the slow-motion key.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_SLOWMO_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;
        return true;
    }
    public static void SetHasBeenThroughSlowMoTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_SLOWMO_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_SLOWMO_TUTORIAL, 0);
    }

    //----------------------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughStabalizerTutorial()
    {
        // Reads the key spelled SNIPER3D_GAMEPLAY_STABALIZER_TUTORIAL. Data saved under any other
        // spelling is not seen here.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_STABALIZER_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;
        return true;
    }
    public static void SetHasBeenThroughStabalizerTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STABALIZER_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STABALIZER_TUTORIAL, 0);
    }

    //------------------------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughMenuTutorial()
    {
        // Read by the menu tutorial manager in Start. False here sends the player to the
        // play-button step.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_MENU_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughMenuTutorial(bool flag)
    {
        // Writing 1 here stops the menu tutorial manager from starting its play-button step on the
        // next Start.
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 0);
    }

    //---------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughStoreTutorial()
    {
        // Written as true by the menu tutorial manager two seconds after its weapon-swipe step is
        // requested.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughStoreTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 0);
    }

    /// <summary>
    /// Returns true without reading its key, so nothing the setter below writes changes what this
    /// reports.
    /// </summary>
    public static bool GetHasBeenThroughStoreTutorialBuyGun()
    {
        return true;
    }

    public static void SetHasBeenThroughStoreTutorialBuyGun(bool flag)
    {
        // The value written here persists, but only a direct read of the key would see it.
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
    }

    public static bool GetHasBeenThroughStoreTutorialHireSquad()
    {
        // Reports false until the hire-squad setter has written a non-zero value.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
        if (isKeyPresent == 0)
            return false;
        return true;
    }
    public static void SetHasBeenThroughStoreTutorialHireSquad(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
    }

    //-------------------------------------------------------------------------------------------------
       public static bool GetHasBeenThroughSquadChangeTutorial()
    {
        // Reads the key named SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL. No other method here uses
        // that key.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughSquadChangeTutorial(bool flag)
    {
        // Writes the same sticky-bomb key that the getter above reads, so the pair stays
        // consistent.
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
    }
    //-------------------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughGamePlayMovementTutorial()
    {
        // Constant true, so the movement key written by the setter below is never read here.
        return true;
    }

    public static void SetHasBeenThroughGamePlayMovementTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
    }
    //-------------------------------------------------------------------------------------------------
       public static bool GetHasBeenThroughEndlessTutorial()
    {
        // Constant true, so the endless key written by the setter below is never read here.
        return true;
    }

    public static void SetHasBeenThroughEndlessTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_ENDLESS_TUTORIAL, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_ENDLESS_TUTORIAL, 0);
    }
    //----------------------------------------------------------------------------------------------------
    public static bool GetHasBeenThroughUpgradeTutorial()
    {
        // Read by the upgrade tutorial in Start. False there opens the tutorial panel and starts
        // the muzzle step.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_UpgradeTutorial, 0);
        if (isKeyPresent == 0)
            return false;

        return true;
    }

    public static void SetHasBeenThroughUpgradeTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_UpgradeTutorial, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_UpgradeTutorial, 0);
    }
    //----------------------------------------------------------------------------------------------------


    public static bool GetHasBeenThroughPVPTutorial()
    {
        // Constant true, so the PvP key written by the setter below is never read here.
        return true;
    }
    public static void SetHasBeenThroughPVPTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_PVPTutorial, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_PVPTutorial, 0);
    }





    // ------------------------------------------------------------------------------
    public static bool GetHasBeenThroughBossTutorial()
    {
        // Same 0/1 rule, applied to the boss key.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_BossTutorial, 0);
        if (isKeyPresent == 0)
            return false;
        return true;
    }
    public static void SetHasBeenThroughBossTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_BossTutorial, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_BossTutorial, 0);
    }
    // ------------------------------------------------------------------------------
    public static bool GetHasBeenThroughEnergyRefillTutorial()
    {
        // Same 0/1 rule, applied to the energy-refill key.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_EnergyRefillTutorial, 0);
        if (isKeyPresent == 0)
            return false;
        return true;
    }
    public static void SetHasBeenThroughEnergyRefillTutorial(bool flag)
    {
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_EnergyRefillTutorial, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_EnergyRefillTutorial, 0);
    }
    // ------------------------------------------------------------------------------
    public static bool GetHasFailedPiercingLevelOnce()
    {
        // Records a failure rather than a completion, with the same encoding, so false means no
        // failure has been stored.
        int isKeyPresent = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_HasFailedPiercingLevelOnce, 0);
        if (isKeyPresent == 0)
            return false;
        return true;
    }
    public static void SetHasFailedPiercingLevelOnce(bool flag)
    {
        // Passing false clears the recorded failure by writing 0.
        if (flag)
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_HasFailedPiercingLevelOnce, 1);
        else
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_HasFailedPiercingLevelOnce, 0);
    }
    // ------------------------------------------------------------------------------
}
