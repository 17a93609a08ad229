/*
 * Holds one mission's settings as a Unity asset: its text, XP and gold rewards, energy cost,
 * target, enemy health and recommended gun upgrade values.
 */
using System;
using UnityEngine;

public class LevelInfo : ScriptableObject
{
    public string missionName;
    public string missionDescription;
    public float xpToEarn;
    public int goldToEarn;
    public float energyToConsume;
    public string target;
    public float enemyHealth;

    #region Nested Types
    [Serializable]
    public class GunAttrib
    {
        public GunAttributeInfo attribute;
        public float value;
    }
    #endregion

    public LevelInfo.GunAttrib[] recommendedUpgrades;
}
