/*
 * Keeps a timed gun offer whose state lives entirely in PlayerPrefs: each property getter seeds a
 * missing key with a default and rereads it, and each setter writes straight back. One second
 * after start, the stored end time is checked, and once it has passed a new offer is computed and
 * the clock is moved forward by OfferDays. An offer prices a gun at the player's coins plus one
 * gold pack chosen by LastIAPClaimed, and selectGunForDiscountedInApp picks the gun. The result is
 * stored as a colon-joined string. The first read of OfferEndTime or RunningOfferObject can itself
 * start or compute an offer, so those getters have side effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmartDiscountManager : SingeltonBase<SmartDiscountManager>
{
    /// <summary>
    /// Snapshot of one offer; every field except MaxedGunPrice and MaxedGunDiscountedPrice survives
    /// the round trip through the stored string.
    /// </summary>
    public struct DiscountedGunData
    {
        public int GunId;
        public int OriginalPrice;
        public int DiscountedPrice;
        public int DiscountPercentage;

        public int inappValueOffered;
        public string inappString;
        public int PlayerCurrentRealMoney;

        public string GunName;
        public int gunModelIndex;
        public bool isMaxedOffer;
        public int MaxedGunPrice;
        public int MaxedGunDiscountedPrice;
    }
    [HideInInspector]
    public double OfferDays = 1;         // Offer last days
    /// <summary>
    /// Working copy shared by the calculation and both gun selectors; fields that a step does not
    /// set keep their values from the previous calculation.
    /// </summary>
    private DiscountedGunData discountedGunData;
    /// <summary>
    /// Gold amounts and product IDs of the first eight gold packs, filled by GetGoldIAPsData and
    /// indexed by LastIAPClaimed.
    /// </summary>
    private int[] GoldIAPsValue;
    private String[] GoldIAPsStrings;

    /// <summary>
    /// Mirrors of the stored preferences; each getter overwrites its field from PlayerPrefs, so
    /// reads always reflect the stored value.
    /// </summary>
    int lastIAPClaimed;
    int lastGunBought;

    [HideInInspector]
    public DateTime offerEndTime;

    int levelFailedTimes;
    int bossFailedTimes;
    int normalMissionCompleteTimes;
    int bossMissionCompleteTimes;
    int endlessMissionCompleteTimes;
    int gunFound;

    DiscountedGunData runningOfferObject;

    int tryGunOfferActive;
    int shouldShowTryGunScreen;

    int gunShownInTryOffer;
    int preferenceValForPrevPlayers;

    /// <summary>
    /// Runs as a coroutine: pack data loads first because CalculateDiscountForCurrentGun indexes
    /// those arrays, then it waits one second before checking expiry.
    /// </summary>
    IEnumerator Start()
    {
        GetGoldIAPsData();
        yield return new WaitForSeconds(1f);
        // Zero or negative means expired, e.g. an end time of 10:00 read at 10:05 gives -300
        // seconds. On a first run the getter has just seeded now plus OfferDays, so nothing
        // expires here. The ended event logs the old offer's gun index before the recalculation
        // replaces it.
        TimeSpan tempSpan = OfferEndTime - DateTime.Now;
        if (tempSpan.TotalSeconds <= 0)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + RunningOfferObject.gunModelIndex + ":Ended");
            CalculateDiscountForCurrentGun();
            // Both assignments go through the setter, so each one writes PlayerPrefs.
            OfferEndTime = DateTime.Now;
            OfferEndTime = OfferEndTime.AddDays(OfferDays);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + RunningOfferObject.gunModelIndex + ":Started");
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// InAppHandler's two arrays must hold at least eight entries each.
    /// </summary>
    public void GetGoldIAPsData()
    {
        GoldIAPsValue = new int[8];
        GoldIAPsStrings = new String[8];

        for(int i = 0; i < 8; i++)
        {
            GoldIAPsValue[i] = InAppHandler.GoldQuantities[i];
            GoldIAPsStrings[i] = InAppHandler.InAppIDsGold[i] ;
        }
    }
    #region "Data variables"

    #region "OfferEndTime"
    /// <summary>
    /// Stored as the Int64 text from ToBinary and restored with FromBinary. The first read with no
    /// key stores now plus OfferDays and logs a start event, and that log reads RunningOfferObject,
    /// which may compute an offer.
    /// </summary>
    public DateTime OfferEndTime
    {
        get
        {
            if (!PlayerPrefs.HasKey("offer_end_time"))
            {
                PlayerPrefs.SetString("offer_end_time", (DateTime.Now.AddDays(OfferDays)).ToBinary().ToString());
                SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + RunningOfferObject.gunModelIndex + ":Started");
            }
            offerEndTime = DateTime.FromBinary(Int64.Parse(PlayerPrefs.GetString("offer_end_time")));
            return offerEndTime;
        }
        set
        {
            offerEndTime = value;
            PlayerPrefs.SetString("offer_end_time", offerEndTime.ToBinary().ToString());
        }
    }
    #endregion

    #region "LastIAPClaimed"
    /// <summary>
    /// Index into the pack arrays, default 0. A value outside 0 to 7 makes the calculation throw
    /// inside its try, so the stored offer is kept.
    /// </summary>
    public int LastIAPClaimed
    {
        get
        {
            if (!PlayerPrefs.HasKey("last_IAP_Claimed"))
            {
                PlayerPrefs.SetInt("last_IAP_Claimed", 0);
            }
            lastIAPClaimed = PlayerPrefs.GetInt("last_IAP_Claimed");
            return lastIAPClaimed;
        }
        set
        {
            lastIAPClaimed = value;
            PlayerPrefs.SetInt("last_IAP_Claimed", lastIAPClaimed);
        }
    }
    #endregion

    #region "LevelFailedTimes"
    /// <summary>
    /// Same pattern as the other counters: a missing key is seeded with 0.
    /// </summary>
    public int LevelFailedTimes
    {
        get
        {
            if (!PlayerPrefs.HasKey("level_failed_times"))
            {
                PlayerPrefs.SetInt("level_failed_times", 0);
            }
            levelFailedTimes = PlayerPrefs.GetInt("level_failed_times");
            return levelFailedTimes;
        }
        set
        {
            levelFailedTimes = value;
            PlayerPrefs.SetInt("level_failed_times", levelFailedTimes);
        }
    }
    #endregion

    #region "BossFailedTimes"
    public int BossFailedTimes
    {
        get
        {
            if (!PlayerPrefs.HasKey("boss_failed_times"))
            {
                PlayerPrefs.SetInt("boss_failed_times", 0);
            }
            bossFailedTimes = PlayerPrefs.GetInt("boss_failed_times");
            return bossFailedTimes;
        }
        set
        {
            bossFailedTimes = value;
            PlayerPrefs.SetInt("boss_failed_times", bossFailedTimes);
        }
    }
    #endregion

    #region "NormalMissionCompleteTimes"
    /// <summary>
    /// Unlike the other counters, this one starts at -3, so three completions bring it back to 0.
    /// </summary>
    public int NormalMissionCompleteTimes
    {
        get
        {
            if (!PlayerPrefs.HasKey("normal_complete_times"))
            {
                PlayerPrefs.SetInt("normal_complete_times", -3);
            }
            normalMissionCompleteTimes = PlayerPrefs.GetInt("normal_complete_times");
            return normalMissionCompleteTimes;
        }
        set
        {
            normalMissionCompleteTimes = value;
            PlayerPrefs.SetInt("normal_complete_times", normalMissionCompleteTimes);
        }
    }
    #endregion

    #region "BossMissionCompleteTimes"
    public int BossMissionCompleteTimes
    {
        get
        {
            if (!PlayerPrefs.HasKey("boss_complete_times"))
            {
                PlayerPrefs.SetInt("boss_complete_times", 0);
            }
            bossMissionCompleteTimes = PlayerPrefs.GetInt("boss_complete_times");
            return bossMissionCompleteTimes;
        }
        set
        {
            bossMissionCompleteTimes = value;
            PlayerPrefs.SetInt("boss_complete_times", bossMissionCompleteTimes);
        }
    }
    #endregion

    #region "EndlessMissionCompleteTimes"
    public int EndlessMissionCompleteTimes
    {
        get
        {
            if (!PlayerPrefs.HasKey("endless_complete_times"))
            {
                PlayerPrefs.SetInt("endless_complete_times", 0);
            }
            endlessMissionCompleteTimes = PlayerPrefs.GetInt("endless_complete_times");
            return endlessMissionCompleteTimes;
        }
        set
        {
            endlessMissionCompleteTimes = value;
            PlayerPrefs.SetInt("endless_complete_times", endlessMissionCompleteTimes);
        }
    }
    #endregion

    #region "LastGunBought"
    public int LastGunBought
    {
        get
        {
            if (!PlayerPrefs.HasKey("last_Gun_Bought"))
            {
                PlayerPrefs.SetInt("last_Gun_Bought", 0);
            }
            lastGunBought = PlayerPrefs.GetInt("last_Gun_Bought");
            return lastGunBought;
        }
        set
        {
            lastGunBought = value;
            PlayerPrefs.SetInt("last_Gun_Bought", lastGunBought);
        }
    }
    #endregion

    #region "GunFound"
    /// <summary>
    /// Flag reset to 0 at the start of each calculation and set to 1 when a selector finds a gun.
    /// </summary>
    public int GunFound
    {
        get
        {
            if (!PlayerPrefs.HasKey("gun_found"))
            {
                PlayerPrefs.SetInt("gun_found", 0);
            }
            gunFound = PlayerPrefs.GetInt("gun_found");
            return gunFound;
        }
        set
        {
            gunFound = value;
            PlayerPrefs.SetInt("gun_found", gunFound);
        }
    }
    #endregion

    #endregion

    /// <summary>
    /// Picks the first locked gun that uses currency 2 and costs more than the current
    /// DiscountedPrice, scanning the list without its last seven entries. While
    /// ShouldShowTryGunScreen is 2, it also skips the gun from the try offer. Unlock checks use i +
    /// 1, so list index 0 matches unlock id 1. If no gun qualifies, GunId stays unchanged.
    /// </summary>
    public void selectGunForDiscount()
    {
        for (int i = 0; i < LoadGunData.Instance.GunDataList.Count - 7; i++)
        {
            if (LoadGunData.Instance.GunDataList[i].currency == 2 && LoadGunData.Instance.GunDataList[i].price > discountedGunData.DiscountedPrice && !Constants.getIsGunUnLocked(i + 1))
            {
                if (SmartDiscountManager.Instance.ShouldShowTryGunScreen != 2 || (SmartDiscountManager.Instance.ShouldShowTryGunScreen == 2 && i != GunShownInTryOffer))
                {
                    discountedGunData.GunId = i;
                    GunFound = 1;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Finds the highest unlocked id among 3 down to 0. Below 3, the offer is for the next gun,
    /// e.g. highest unlocked 1 gives GunId 2. Otherwise it offers the first gun that is not maxed.
    /// </summary>
    public void selectGunForDiscountedInApp()
    {
        int UnlockedGun = 4;
        int nextGunToUnlock = 4;
        int maxedGun = 0;
        for (int i = 3; i >= 0; i--)
        {
            if (Constants.getIsGunUnLocked(i))
            {
                UnlockedGun = i;
                break;
            }
        }
        // When none of ids 0 to 3 is unlocked, UnlockedGun stays 4 and this takes the all-unlocked
        // branch as well.
        if (UnlockedGun < 3)
        {
            discountedGunData.GunId = UnlockedGun + 1;   // Set Gun offer starting from next Gun Unlocked
            nextGunToUnlock = UnlockedGun + 1;
            GunFound = 1;

            discountedGunData.GunId = nextGunToUnlock;
            discountedGunData.isMaxedOffer = false;
        }
        else    //All Guns are unlocked
        {
            for (int i = 0; i < LoadGunData.Instance.GunDataList.Count - 7; i++)
            {
                if (!Constants.getIsGunMaxed(i))
                {
                    maxedGun = i;
                    GunFound = 1;
                    break;
                }
            }
            // If every gun is maxed, maxedGun stays 0 and GunFound stays 0, so gun 0 is offered as
            // a maxed offer.
            discountedGunData.GunId = maxedGun;
            discountedGunData.isMaxedOffer = true;
        }
        Methods.LogString("selectGunForDiscountedInApp : " + maxedGun + ">=" + nextGunToUnlock + " : false");
    }

    /// <summary>
    /// Clamped so callers never get a negative span; this does not start a new offer.
    /// </summary>
    public TimeSpan RemainingOfferTime()
    {

        TimeSpan tempSpan = OfferEndTime - DateTime.Now;
        if (tempSpan.TotalSeconds <= 0)
        {
            tempSpan = new TimeSpan(0, 0, 0, 0);
        }
        return tempSpan;
    }

    /// <summary>
    /// Any exception is logged, and because RunningOfferObject is assigned last, the stored offer
    /// is left unchanged, although the working copy may already be partly updated.
    /// </summary>
    public void CalculateDiscountForCurrentGun()
    {
        try
        {
            #region "OfferCalculationMethod"
            discountedGunData.inappValueOffered = GoldIAPsValue[LastIAPClaimed];
            discountedGunData.inappString = GoldIAPsStrings[LastIAPClaimed];
            // The target price is everything the player would hold after buying the pack.
            discountedGunData.DiscountedPrice = Constants.getPlayerCoins() + discountedGunData.inappValueOffered;
            GunFound = 0;
            selectGunForDiscountedInApp();
            discountedGunData.OriginalPrice = (int)LoadGunData.Instance.GunDataList[discountedGunData.GunId].price;
            discountedGunData.PlayerCurrentRealMoney = Constants.getPlayerCoins();
            // Percentage off the gun's price, e.g. 600 coins plus 1000 gold against a price of
            // 4000 gives 100 - 1600/4000*100 = 60. It goes negative when coins plus gold exceed
            // the price.
            discountedGunData.DiscountPercentage = (int)(100 - (((float)(discountedGunData.PlayerCurrentRealMoney) + discountedGunData.inappValueOffered) / (discountedGunData.OriginalPrice) * 100));
            discountedGunData.GunName = LoadGunData.Instance.GunDataList[discountedGunData.GunId].name;
            discountedGunData.gunModelIndex = discountedGunData.GunId;
            RunningOfferObject = discountedGunData;
            #endregion
        }
        catch (Exception e)
        {
            Debug.Log("Exception is " +e);
        }
    }
    
    #region "RunningOfferObject"
	/// <summary>
	/// Every read parses the stored string again. With no key, an empty string is stored first, so
	/// if the calculation fails the read still succeeds and returns a default offer with zero
	/// fields.
	/// </summary>
	public DiscountedGunData RunningOfferObject
    {
        get
        {
            if (!PlayerPrefs.HasKey("running_offer_object"))
            {
                PlayerPrefs.SetString("running_offer_object", string.Empty);
                CalculateDiscountForCurrentGun();
            }
            runningOfferObject = stringToDiscountedGunData(PlayerPrefs.GetString("running_offer_object"));
            return runningOfferObject;
        }
        set
        {
            runningOfferObject = value;
            PlayerPrefs.SetString("running_offer_object", DiscountedGunDataToString(runningOfferObject));
        }
    }

    /// <summary>
    /// Ten colon-separated fields in the order stringToDiscountedGunData reads them. isMaxedOffer
    /// is written as True or False, and names and IDs must not contain a colon.
    /// </summary>
    private String DiscountedGunDataToString(DiscountedGunData gunDataObj)
    {
        return String.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", gunDataObj.GunId, gunDataObj.OriginalPrice, gunDataObj.DiscountedPrice, gunDataObj.DiscountPercentage, gunDataObj.inappValueOffered, gunDataObj.inappString, gunDataObj.PlayerCurrentRealMoney, gunDataObj.GunName, gunDataObj.gunModelIndex,gunDataObj.isMaxedOffer);
    }

    /// <summary>
    /// Empty input returns a default struct. Nine fields are required, and a tenth is optional and
    /// defaults to false.
    /// </summary>
    private DiscountedGunData stringToDiscountedGunData(String dataString)
    {
        DiscountedGunData tempData;
        tempData = new DiscountedGunData();
        if (dataString != String.Empty)
        {
            String[] strArr = dataString.Split(':');
            tempData.GunId = Int32.Parse(strArr[0]);
            tempData.OriginalPrice = Int32.Parse(strArr[1]);
            tempData.DiscountedPrice = Int32.Parse(strArr[2]);
            tempData.DiscountPercentage = Int32.Parse(strArr[3]);
            tempData.inappValueOffered = Int32.Parse(strArr[4]);
            tempData.inappString =  strArr[5];
            tempData.PlayerCurrentRealMoney = Int32.Parse(strArr[6]);
            tempData.GunName = strArr[7];
            tempData.gunModelIndex = Int32.Parse(strArr[8]);
            if(strArr.Length >9)
                tempData.isMaxedOffer = Boolean.Parse(strArr[9]);
            else
                tempData.isMaxedOffer = false;
        }
        return tempData;
    }
    #endregion

    #region "TryGun"
    public int TryGunOfferActive
    {
        get
        {
            if (!PlayerPrefs.HasKey("try_gun_offer"))
            {
                PlayerPrefs.SetInt("try_gun_offer", 0);
            }
            tryGunOfferActive = PlayerPrefs.GetInt("try_gun_offer");
            return tryGunOfferActive;
        }
        set
        {
            tryGunOfferActive = value;
            PlayerPrefs.SetInt("try_gun_offer", tryGunOfferActive);
        }
    }

    /// <summary>
    /// The value 2 is the only one selectGunForDiscount reacts to.
    /// </summary>
    public int ShouldShowTryGunScreen
    {
        get
        {
            if (!PlayerPrefs.HasKey("show_try_gun"))
            {
                PlayerPrefs.SetInt("show_try_gun", 0);
            }
            shouldShowTryGunScreen = PlayerPrefs.GetInt("show_try_gun");
            return shouldShowTryGunScreen;
        }
        set
        {
            shouldShowTryGunScreen = value;
            PlayerPrefs.SetInt("show_try_gun", shouldShowTryGunScreen);
        }
    }

    /// <summary>
    /// Defaults to -1, which matches no list index, so selectGunForDiscount skips nothing until a
    /// gun is recorded.
    /// </summary>
    public int GunShownInTryOffer
    {
        get
        {
            if (!PlayerPrefs.HasKey("gun_shown"))
            {
                PlayerPrefs.SetInt("gun_shown", -1);
            }
            gunShownInTryOffer = PlayerPrefs.GetInt("gun_shown");
            return gunShownInTryOffer;
        }
        set
        {
            gunShownInTryOffer = value;
            PlayerPrefs.SetInt("gun_shown", gunShownInTryOffer);
        }
    }

    public int PreferenceSetForPrevPlayer
    {
        get
        {
            if (!PlayerPrefs.HasKey("Reset_Offer_Prev_Player"))
            {
                PlayerPrefs.SetInt("Reset_Offer_Prev_Player", 0);
            }
            preferenceValForPrevPlayers = PlayerPrefs.GetInt("Reset_Offer_Prev_Player");
            return preferenceValForPrevPlayers;
        }
        set
        {
            preferenceValForPrevPlayers = value;
            PlayerPrefs.SetInt("Reset_Offer_Prev_Player", preferenceValForPrevPlayers);
        }
    }
    #endregion
}
