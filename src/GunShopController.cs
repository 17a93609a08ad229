/*
 * Runs a weapon shop and upgrade menu for two gun classes (sniper and SMG). It also drives the 3D
 * gun models and the camera moves that go with the menu. Button handlers change the selected gun
 * or part index and spend gold, gems or coins. They write unlocks and upgrade levels into the
 * GunInfoManager singleton, then call SetupMenu, which redraws every label, bar, button and model
 * from that stored state. A sniper part at level 3 or above is not applied at once. Its purchase
 * stores a start timestamp string, and a coroutine applies the upgrade after upgradeTimeDuration
 * minutes unless the haste button finishes it sooner for coins. Update redraws the countdown
 * labels every frame from the same stored timestamps.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


/// <summary>
/// A MonoBehaviour whose public fields are UI and scene references wired in the Unity editor. Every
/// handler finishes by calling SetupMenu, so the screen always shows the persisted state rather
/// than local copies.
/// </summary>
public class GunShopController : MonoBehaviour
{
	/// <summary>
	/// Indexed by selectedUpgarde when an upgrade succeeds, so it needs one clip per part index
	/// 0–4.
	/// </summary>
	public AudioClip[] UpgradeSuccessSounds;

    public Text gunName;

    public Text damageValueLabel;
    public Text MaxdamageValueLabel;
    public Text MaxstabilityValueLabel;
    public Text MaxrangeValueLabel;
    public Text MaxzoomValueLabel;
    public Text MaxammoValueLabel;
    public Text damageUpgradeValueLabel;
    public Image damageValueBar;
    public Image damageUpgradeValueBar;
    public Text rangeValueLabel;
    public Text rangeUpgradeValueLabel;
    public Image rangeValueBar;
    public Image rangeUpgradeValueBar;
    public Text stabilityValueLabel;
    public Text stabilityUpgradeValueLabel;
    public Image stabilityValueBar;
    public Image stabilityUpgradeValueBar;
    public Text zoomValueLabel;
    public Text zoomUpgradeValueLabel;
    public Image zoomValueBar;
    public Image zoomUpgradeValueBar;
    public GameObject ammoUpgradeGO;
    public Text ammoValueLabel;
    public Text ammoUpgradeValueLabel;
    public Image ammoValueBar;
    public Image ammoUpgradeValueBar;
    public Text reloadValueLabel;
    public Text reloadUpgradeValueLabel;
    public Image reloadValueBar;
    public Image reloadUpgradeValueBar;

    /// <summary>
    /// Sniper models, indexed by selectedGun. SetupMenu also walks this array in step with smgs, so
    /// both must be at least as long as the array it loops over.
    /// </summary>
    public GameObject[] guns;
    public GameObject[] smgs;

    public Text featuredGunName;
    public Button buyButton;
    public Image currencyIcon;
    public Text gunPriceLabel;
    public Text gunActualPriceLabel;
    public Sprite buyOnGoldUpSprite;
    public Sprite buyOnGoldPressedSprite;
    public Sprite buyonGemsUpSprite;
    public Sprite buyonGemsPressedSprite;
    public Sprite goldIcon;
    public Sprite gemsIcon;
    public GameObject[] featuredGuns;
    public GameObject featuredGunBuyButton;
    public GameObject featuredGunEquippedButton;
    public Text featuredGunEquipLabel;

    public Button equipButton;
    public Text equipLabel;

    public Text gun1NameLabel;
    public Text gun2NameLabel;
    public Text gun3NameLabel;
    public Text gun4NameLabel;
    public Text UpgradeTimerText;
    public Text AmmoTimerText;
    public Text ScopeTimerText;
    public Text BarrelTimerText;
    public Text GripTimerText;
    public Text ClipSizeTimerText;
    /// <summary>
    /// The four or five selector buttons. On the shop screen an index is a gun number; on the
    /// upgrade screen the same index is a part number (GunAttributesParts), which is how
    /// setupUpgradedParts reads part levels from them.
    /// </summary>
    public GameObject[] gunButtons;
    public GameObject highlightedSprite;
    public GameObject HasteButton;
    public GameObject AmmoRecommendedSprite;
    public GameObject ScopeRecommendedSprite;
    public GameObject BarrelRecommendedSprite;
    public GameObject GripRecommendedSprite;
    public GameObject clipsizeRecommendedSprite;
    public RectTransform startMissionButton;
    public TopBarScript topBarScript;
    public Sprite upgradeButtonUpSprite;
    public Sprite upgradeButtonPressedSprite;

    /// <summary>
    /// Which weapon class the menu is showing. NONE makes every type switch fall through, and
    /// SetupMenu then returns early because no GunInfo is found.
    /// </summary>
    public enum GunType
    {
        SNIPER,
        SMG,
        NONE
    }
    /// <summary>
    /// Stat ids passed to GunInfoManager for levels and values. Each part upgrade raises one or
    /// more of these stats.
    /// </summary>
    public enum GunAttributes : int
    {
        Damage,
        Stability,
        Range,
        Zoom,
        Ammo,
        ReloadTime
    }

    /// <summary>
    /// Part ids. The order is the order of the upgrade buttons and the values of selectedUpgarde (0
    /// Muzzle … 4 Grip). The level data's recommended attribute ids are compared against these
    /// values.
    /// </summary>
    public enum GunAttributesParts : int
    {
        Muzzle,
        Scope,
        Ammo,
		Magazine,
        Grip
    }
    /// <summary>
    /// Static, so the mode (true = upgrade screen, false = buy/equip screen) is shared by every
    /// instance and kept across scene loads. OnGunButton reads its argument differently depending
    /// on this flag.
    /// </summary>
    public static bool isUpgardeScreen;
    /// <summary>
    /// Also static. Start replaces NONE with SNIPER, so a fresh session opens on snipers while a
    /// later visit keeps the last class chosen.
    /// </summary>
    public static GunType selectedGunType = GunType.NONE;
    public GameObject gunCamera;//The camera  which renders the weapons used the gun upgrade screens
    public GameObject bgCamera;//The camera rendering the background in the gun upgrade screens
    public Transform[] gunUpgradeCameraPositions;//The position and orientation of camera for the different gun upgrades
    public Transform gunUpgradeCameraDefaultPosition;//The default position of camera in gun upgrade screens
    public Color upgradeColor;
    public Color normalColor;

    public int[] upgradeTimeDurationArray;

    /// <summary>
    /// -1 means not yet chosen. Start then loads the equipped gun from PreferenceManager.
    /// </summary>
    private int selectedGun = -1;
    /// <summary>
    /// Current part index (0–4) on the upgrade screen. It drives pricing, UpgradeGun, the timer
    /// shown in Update and the sound chosen.
    /// </summary>
    private int selectedUpgarde;
    /// <summary>
    /// Set by InvokeGunButton so the next OnGunButton call sends the camera to the default view
    /// instead of a part close-up.
    /// </summary>
    private bool ShouldSetDefaultPos;
    /// <summary>
    /// One-shot flag: when true, SetupMenu slides the newly chosen model in and then clears the
    /// flag.
    /// </summary>
    private bool isGunSwitched;
    private AudioSource audioSource;
	/// <summary>
	/// Length of a timed upgrade in minutes. RemainingOfferTime and UpdateTimerUpgrade both add it
	/// to the stored start time, so the two always agree on the end time.
	/// </summary>
	private int upgradeTimeDuration=20;

    public GameObject upgradeSparks;

    private TimeSpan zeroTimeSpan;
    /// <summary>
    /// Scratch value that Update reuses for each timer it formats every frame.
    /// </summary>
    TimeSpan ts;

    /// <summary>
    /// Start runs timed-upgrade recovery before the first SetupMenu, so timers stored in an earlier
    /// session resume counting as soon as the menu appears.
    /// </summary>
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        if (selectedGun == -1)
        {
                selectedGun = PreferenceManager.getSelectedGun();
        }
        if (GunShopController.selectedGunType == GunType.NONE)
        {
            GunShopController.selectedGunType = GunType.SNIPER;
        }
        checkTimedUpgrade();
        SetupMenu();
        zeroTimeSpan = new TimeSpan(0, 0, 0, 0);
    }

    /// <summary>
    /// Each frame, shows the countdown for the selected part. On the upgrade screen it also shows
    /// or hides a mm:ss badge for each of the five parts. Only Minutes and Seconds are printed,
    /// which covers a 20-minute timer; ts is zero when no timer is stored, so the badge is then
    /// hidden.
    /// </summary>
    void Update()
    {
        ts = RemainingOfferTime(selectedGun, selectedUpgarde);
        UpgradeTimerText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
        if (isUpgardeScreen)
        {
            ts = RemainingOfferTime(selectedGun, (int)GunAttributesParts.Ammo);
            // RemainingOfferTime returns exactly a zero span both when no timer exists and when
            // one has run out, so this equality test hides the badge in both cases.
            if (ts != zeroTimeSpan)
            {
                AmmoTimerText.transform.parent.gameObject.SetActive(true);
                AmmoTimerText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else
            {
                AmmoTimerText.transform.parent.gameObject.SetActive(false);
            }
            ts = RemainingOfferTime(selectedGun, (int)GunAttributesParts.Scope);
            if (ts != zeroTimeSpan)
            {
                ScopeTimerText.transform.parent.gameObject.SetActive(true);
                ScopeTimerText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else
            {
                ScopeTimerText.transform.parent.gameObject.SetActive(false);
            }
            ts = RemainingOfferTime(selectedGun, (int)GunAttributesParts.Grip);
            if (ts != zeroTimeSpan)
            {
                GripTimerText.transform.parent.gameObject.SetActive(true);
                GripTimerText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else
            {
                GripTimerText.transform.parent.gameObject.SetActive(false);
            }
            ts = RemainingOfferTime(selectedGun, (int)GunAttributesParts.Muzzle);
            if (ts != zeroTimeSpan)
            {
                BarrelTimerText.transform.parent.gameObject.SetActive(true);
                BarrelTimerText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else
            {
                BarrelTimerText.transform.parent.gameObject.SetActive(false);
            }
            ts = RemainingOfferTime(selectedGun, (int)GunAttributesParts.Magazine);
            if (ts != zeroTimeSpan)
            {
                ClipSizeTimerText.transform.parent.gameObject.SetActive(true);
                ClipSizeTimerText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else
            {
                ClipSizeTimerText.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Scans every sniper and each of the five part slots. A coroutine is started for every
    /// non-empty stored timestamp. SMGs are not scanned because timed upgrades are stored only per
    /// sniper.
    /// </summary>
    void checkTimedUpgrade()
    {
        for (int gun = 0; gun < SingeltonBase<GunInfoManager>.Instance.snipersData.Length; ++gun)
        {
            for (int upgradeNo = 0; upgradeNo < 5; ++upgradeNo)
            {
                if (SingeltonBase<GunInfoManager>.Instance.GetSniperTimedUpgrade(gun, upgradeNo) != string.Empty)
                {
                    StartCoroutine(UpdateTimerUpgrade(gun, upgradeNo));
                }
            }
        }
    }

    /// <summary>
    /// Marks the upgrade buttons the current level recommends but the equipped gun has not yet
    /// reached. All five badges are hidden first, so a badge from an earlier level never lingers.
    /// The loop reads exactly two entries, so the level data must provide at least two
    /// recommendations. Example: a recommendation of Scope at value 3 while the Scope level is 2
    /// makes 2 &lt; 3 true, so ScopeRecommendedSprite is shown.
    /// </summary>
    public void setRecommendedUpgradesSprites()
    {
        LevelWindowManager levelWindow = FindObjectOfType<LevelWindowManager>();
        Sniper3DLevelData levelData = levelWindow.getSelectedLevelData();
        levelWindow.SetupUpgradeButton();
        float[] upgrade = new float[2];
        float Bulletset = 0;
        BarrelRecommendedSprite.SetActive(false);
        ScopeRecommendedSprite.SetActive(false);
        AmmoRecommendedSprite.SetActive(false);
        clipsizeRecommendedSprite.SetActive(false);
        GripRecommendedSprite.SetActive(false);

        for (int count = 0; count < 2; count++)
        {
            // The part level is read for the gun stored in PreferenceManager, not for the local
            // selectedGun field.
            int upgradeLevel = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(PreferenceManager.getSelectedGun(), levelData.recommendedUpgrades[count].attribute.id);

            upgrade[count] = upgradeLevel;
            if(upgrade[count] < levelData.recommendedUpgrades[count].value)
            {
                if (levelData.recommendedUpgrades[count].attribute.id == (int)GunAttributesParts.Muzzle)
                {
                    BarrelRecommendedSprite.SetActive(true);
                }
                else if (levelData.recommendedUpgrades[count].attribute.id == (int)GunAttributesParts.Scope)
                {
                    ScopeRecommendedSprite.SetActive(true);
                }
                else if (levelData.recommendedUpgrades[count].attribute.id == (int)GunAttributesParts.Ammo)
                {
                    AmmoRecommendedSprite.SetActive(true);
                }
                else if (levelData.recommendedUpgrades[count].attribute.id == (int)GunAttributesParts.Magazine)
                {
                    clipsizeRecommendedSprite.SetActive(true);
                }
                else if (levelData.recommendedUpgrades[count].attribute.id == (int)GunAttributesParts.Grip)
                {
                    GripRecommendedSprite.SetActive(true);
                }
            }
        }



    }

    /// <summary>
    /// Leaves upgrade mode before the shop menu loads, so later OnGunButton calls treat their
    /// argument as a gun number.
    /// </summary>
    public void OnGunShopButton()
    {
        isUpgardeScreen = false;
        SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.GUNSHOP2);
    }

    /// <summary>
    /// Enters upgrade mode on the first part (Muzzle) and turns on the cameras that render the
    /// model. After a one-second delay, InvokeGunButton selects that part with the camera sent to
    /// its default position.
    /// </summary>
    public void OnUpgradesButton()
    {
        isUpgardeScreen = true;
        selectedUpgarde = 0;
        gunCamera.SetActive(true);
        bgCamera.SetActive(true);
        SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.GUNSHOP3);
        Invoke("InvokeGunButton", 1f);
    }

    /// <summary>
    /// Raising ShouldSetDefaultPos before OnGunButton is what makes the camera go to the overview
    /// position instead of the Muzzle close-up.
    /// </summary>
    public void InvokeGunButton()
    {
        ShouldSetDefaultPos = true;
        OnGunButton(selectedUpgarde);
    }

    public void OnMissionsButton()
    {
        SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.LEVELSELECTION);
    }
    public void OnMissionButton()
    {
        MainMenuManager.Instance.OnMissionsScreenFromUpgrade();
    }

    /// <summary>
    /// Only switches class and gun index; unlike OnSMGButton it does not load GUNSHOP3 or redraw.
    /// </summary>
    public void OnSniperButton()
    {
        GunShopController.selectedGunType = GunType.SNIPER;
        selectedGun = SingeltonBase<GunInfoManager>.Instance.SelectedSniper;

    }
    public void OnSMGButton()
    {
        GunShopController.selectedGunType = GunType.SMG;
        selectedGun = SingeltonBase<GunInfoManager>.Instance.SelectedSMG;
        SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.GUNSHOP3);
    }
    public void OnSpecialButton()
    {
		SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.GUNSHOP3);
    }

    /// <summary>
    /// The featured gun is always the last entry of snipersData and costs half its listed price.
    /// The price is paid in gems or gold as its info says. On success the top bar and menu are
    /// refreshed. On a shortfall the buy button is disabled, isOutOfGold records which currency was
    /// short (false for gems, true for gold), and the out-of-currency menu opens.
    /// </summary>
    public void OnBuyFeaturedGunButton()
    {
        GunInfo featuredGunInfo = SingeltonBase<GunInfoManager>.Instance.GetSniperInfo(SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1);
        if (featuredGunInfo.isUnlockedByGems)
        {
            if (UIPrefrences.Gems >= featuredGunInfo.price / 2)
            {
                UIPrefrences.Gems -= featuredGunInfo.price / 2;
                SingeltonBase<GunInfoManager>.Instance.SetUnlockedSniper(SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1, true);
                topBarScript.reloadCash();
                SetupMenu();
            }
            else
            {
                buyButton.interactable = false;
                Constants.isOutOfGold = false;
                SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.OUTOFCURRENCY);
            }
        }
        else
        {
            if (UIPrefrences.Gold >= featuredGunInfo.price / 2)
            {
                UIPrefrences.Gold -= featuredGunInfo.price / 2;
                SingeltonBase<GunInfoManager>.Instance.SetUnlockedSniper(SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1, true);
                topBarScript.reloadCash();
                SetupMenu();
            }
            else
            {
                buyButton.interactable = false;
                Constants.isOutOfGold = true;
                SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.OUTOFCURRENCY);
            }
        }
    }

    /// <summary>
    /// Equipping the featured gun sets the sniper index to the last entry, the same index the
    /// purchase above unlocks.
    /// </summary>
    public void OnEquipFeaturedGunButton()
    {
        SingeltonBase<GunInfoManager>.Instance.SelectedSniper = SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1;
        SetupMenu();
    }

    /// <summary>
    /// On the upgrade screen the argument is a part index (0–4): the camera moves to that part, or
    /// to the default view once after InvokeGunButton. On the shop screen it is a 1-based gun
    /// number, so 1 selects gun 0, and the slide-in animation is requested.
    /// </summary>
    public void OnGunButton(int selectedGunNo)
    {
		
		// During the upgrade tutorial, picking part 1 (Scope) makes the tutorial point at the
		// upgrade button next.
		if (selectedGunNo == 1 && Constants.isUpgradeTutorialInProgress && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughUpgradeTutorial ())
		{
			FindObjectOfType<GunUpgradeTutorial> ().EnforceUpgradeButton ();
		}

        if (isUpgardeScreen)
        {
            selectedUpgarde = selectedGunNo;
            if (ShouldSetDefaultPos)
            {
                DefaultUpgradeScreenPositionOfGun();
            }
            else
            {
                iTween.MoveTo(gunCamera, gunUpgradeCameraPositions[selectedUpgarde].position, 1.3f);
            }
            // The Ammo part object is hidden when the equipped gun is index 0 and shown for any
            // other gun.
            if (PreferenceManager.getSelectedGun() == 0)
            {
                ammoUpgradeGO.SetActive(false);
            }
            else
            {
                ammoUpgradeGO.SetActive(true);
            }
        }
        else
        {
            selectedGun = selectedGunNo - 1;
            isGunSwitched = true;
        }
        SetupMenu();
    }

    /// <summary>
    /// Sends the camera to the overview position over 1.3 seconds and clears the one-shot flag, so
    /// later part selections go back to close-ups.
    /// </summary>
    public void DefaultUpgradeScreenPositionOfGun()
    {
        iTween.MoveTo(gunCamera, gunUpgradeCameraDefaultPosition.position, 1.3f);
        ShouldSetDefaultPos = false;
    }

    /// <summary>
    /// Stores the shown gun as the equipped one for its class and logs an analytics event with a
    /// 1-based gun number; with NONE only the redraw happens.
    /// </summary>
    public void OnEquipButton()
    {
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                SingeltonBase<GunInfoManager>.Instance.SelectedSniper = selectedGun;
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gunshop:Sniper:Sniper" + (selectedGun + 1) + ":equipped"); break;
            case GunType.SMG:
                SingeltonBase<GunInfoManager>.Instance.SelectedSMG = selectedGun;
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gunshop:SMG:SMG" + (selectedGun + 1) + ":equipped");
                break;
        }
        SetupMenu();
    }

    /// <summary>
    /// Waits out a timed upgrade. The stored string holds DateTime.ToBinary of the purchase moment;
    /// the end is that plus upgradeTimeDuration, and the clock is checked once per second. The
    /// upgrade is applied only if the stored string is unchanged. When the haste button has already
    /// finished the upgrade, SetTimedUpgradeBought has cleared the string, so this coroutine ends
    /// without applying it a second time. The parameters hide the fields of the same names.
    /// </summary>
    IEnumerator UpdateTimerUpgrade(int selectedGun, int selectedUpgarde)
    {
        string tempTimeStr = SingeltonBase<GunInfoManager>.Instance.GetSniperTimedUpgrade(selectedGun, selectedUpgarde);
        DateTime upgradeTime = DateTime.FromBinary(long.Parse(tempTimeStr));
		upgradeTime = upgradeTime.AddMinutes (upgradeTimeDuration);
        while ((upgradeTime - DateTime.Now).TotalMinutes > 0)
        {
            yield return new WaitForSeconds(1f);
        }
        if (SingeltonBase<GunInfoManager>.Instance.GetSniperTimedUpgrade(selectedGun, selectedUpgarde) == tempTimeStr)
        {
            SetTimedUpgradeBought(selectedGun, selectedUpgarde);
        }
    }


    /// <summary>
    /// Completes a timed upgrade. The stored timer is cleared first, so any coroutine still waiting
    /// on it will see a changed string and skip. The method then points selectedGun and
    /// selectedUpgarde at the finished upgrade, which replaces whatever the menu was showing. It
    /// raises the levels, redraws, updates the gun's part visuals and plays the sparks.
    /// </summary>
    void SetTimedUpgradeBought(int selectedGunForUpgrade, int selectedTimedUpgarde)
    {
        SingeltonBase<GunInfoManager>.Instance.SetSniperTimedUpgrade(selectedGunForUpgrade, selectedTimedUpgarde, string.Empty);
        selectedUpgarde = selectedTimedUpgarde;
        selectedGun = selectedGunForUpgrade;
        UpgradeGun();
        SetupMenu();
        guns[selectedGun].GetComponent<GunPartsManager>().updatePartMenu(selectedGun,selectedUpgarde);
        StartCoroutine(UpgradeSparks());
    }

    /// <summary>
    /// Finishes the selected part's pending timer at once for 12 coins. If coins are short, the
    /// ad-coins flow opens instead. The upgrade is applied before the coins are deducted.
    /// </summary>
    public void OnHasteUpgradeButton()
	{
		if (Constants.getPlayerCoins() >= 12)
		{
			SetTimedUpgradeBought(selectedGun, selectedUpgarde);
			ServerPreference.AddGold(-12);
			topBarScript.UpdatePlayerCoinsInTopBar();
			audioSource.PlayOneShot(UpgradeSuccessSounds[selectedUpgarde]);
		}
		else
		{
			MainMenuManager.Instance.OnAdCoinsPressed();
		}

	}

    /// <summary>
    /// Upgrade-screen purchases use cash and split by part level. At level 3 or higher the cash is
    /// taken and a 20-minute timer starts, with the haste button in place of buy. Below 3 the
    /// upgrade applies at once with sound and sparks. Example: a part at level 2 upgrades instantly
    /// to 3, and its next purchase is timed. Shop-screen purchases unlock the gun for its full
    /// price in gems or gold.
    /// </summary>
    public void OnBuyButton()
    {
		GunInfo gunInfo = null;
		gunInfo = GetSelectedGunInfo();
		if (Constants.isUpgradeTutorialInProgress && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughUpgradeTutorial ())
		{
			FindObjectOfType<GunUpgradeTutorial> ().EnforceMissionButton ();
		}

        if (isUpgardeScreen)
        {
            // The stored timestamp string is what marks the timer as pending. Update,
            // EnableButtonsOnTimedUpgrades and the recovery scan in Start all read it.
            if (SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(selectedGun, selectedUpgarde) >= 3)
            {
                int NeededCoins = GetSelectedUpgradePrice(gunInfo);
                if (Constants.getPlayerCash() >= NeededCoins)
                {
                    Constants.decrementPlayerCash(NeededCoins);
                    SingeltonBase<GunInfoManager>.Instance.SetSniperTimedUpgrade(selectedGun, selectedUpgarde, DateTime.Now.ToBinary().ToString());
                    topBarScript.reloadCash();
                    StartCoroutine(UpdateTimerUpgrade(selectedGun, selectedUpgarde));
                    HasteButton.SetActive(true);
                    buyButton.gameObject.SetActive(false);
                }
                else
                {
                    MainMenuManager.Instance.OnAdCoinsPressed();
                }
            }
            else
            {
                int NeededCoins = GetSelectedUpgradePrice(gunInfo);
                if (Constants.getPlayerCash() >= NeededCoins)
                {
                    Constants.decrementPlayerCash(NeededCoins);
                    UpgradeGun();
                    topBarScript.reloadCash();
                    SetupMenu();
                    audioSource.PlayOneShot(UpgradeSuccessSounds[selectedUpgarde]);
                    guns[selectedGun].GetComponent<GunPartsManager>().updatePartMenu(selectedGun, selectedUpgarde);
                    StartCoroutine(UpgradeSparks());
                }
                else
                {
                    buyButton.interactable = false;
                    Constants.isOutOfGold = true;
                    MainMenuManager.Instance.OnAdCoinsPressed();
                }
                // Runs after both success and shortfall, so the recommended badges reflect the new
                // part levels.
                setRecommendedUpgradesSprites();
            }
        }
        else
        {
            // Same currency rule as the featured gun, but at full price, and the unlock goes
            // through UnlockSelectedGun so the SMG class and analytics are handled.
            if (gunInfo.isUnlockedByGems)
            {
				if (UIPrefrences.Gems >= gunInfo.price)
				{
					UIPrefrences.Gems -= gunInfo.price;
					UnlockSelectedGun();
					topBarScript.reloadCash();
					SetupMenu();
				}
				else
				{
                    buyButton.interactable = false;
					Constants.isOutOfGold = false;
					SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.OUTOFCURRENCY);
				}
            }
            else
            {
				if (UIPrefrences.Gold >= gunInfo.price)
				{
					UIPrefrences.Gold -= gunInfo.price;
					UnlockSelectedGun();
					topBarScript.reloadCash();
					SetupMenu();
				}
				else
				{
                    buyButton.interactable = false;
					Constants.isOutOfGold = true;
					SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.OUTOFCURRENCY);
				}
            }
        }
    }

    /// <summary>
    /// Shows the spark effect for three seconds. Overlapping runs can hide it early, because each
    /// run turns it off after its own wait.
    /// </summary>
    IEnumerator UpgradeSparks()
    {
        upgradeSparks.SetActive(true);
        yield return new WaitForSeconds(3f);
        upgradeSparks.SetActive(false);
    }

    /// <summary>
    /// Time left on a part's timer: stored start plus upgradeTimeDuration minus now, never
    /// negative. Example: a timer started 5 minutes ago with a 20-minute duration returns 15:00.
    /// With no stored timestamp it returns zero.
    /// </summary>
    public TimeSpan RemainingOfferTime(int gunNo, int upgradeNo)
    {
        if (SingeltonBase<GunInfoManager>.Instance.GetSniperTimedUpgrade(gunNo, upgradeNo) != string.Empty)
        {
            string tempTimeStr = SingeltonBase<GunInfoManager>.Instance.GetSniperTimedUpgrade(gunNo, upgradeNo);
            DateTime upgradeTime = DateTime.FromBinary(Int64.Parse(tempTimeStr));
			upgradeTime = upgradeTime.AddMinutes (upgradeTimeDuration);
            TimeSpan tempTS = upgradeTime - DateTime.Now;
            if (tempTS.TotalSeconds <= 0)
            {
                tempTS = new TimeSpan(0, 0, 0, 0);
            }
            return tempTS;
        }
        return new TimeSpan(0, 0, 0, 0);
    }

    /// <summary>
    /// Shows either the haste button or the buy button, depending on whether the selected gun and
    /// part have a pending timer. SetupMenu calls this last, so its choice is the one left on
    /// screen.
    /// </summary>
    void EnableButtonsOnTimedUpgrades()
    {
        if (SingeltonBase<GunInfoManager>.Instance.GetSniperTimedUpgrade(selectedGun, selectedUpgarde) == string.Empty)
        {
            HasteButton.SetActive(false);
            buyButton.gameObject.SetActive(true);
        }
        else
        {
            HasteButton.SetActive(true);
            buyButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// True while a timestamp is stored for that sniper and part, even if its time has already run
    /// out and the coroutine has not yet applied it.
    /// </summary>
    bool isInTimedUpgrade(int gunNo, int upgradeNo)
    {
        if (SingeltonBase<GunInfoManager>.Instance.GetSniperTimedUpgrade(gunNo, upgradeNo) == string.Empty)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// For each selector button that carries upgrade pips, the first N pips are lit, where N is the
    /// selected gun's level for the part whose index equals the button index. Example: level 3
    /// lights pips 0, 1 and 2 and turns the rest off. Every gun model then shows the parts fitted
    /// to selectedGun.
    /// </summary>
    void setupUpgradedParts()
    {
        for (int gun = 0; gun < gunButtons.Length; gun++)
        {
            {
                if (gunButtons[gun].GetComponentInChildren<UpgradeNumberController>())
                {
                    for (int i = 0; i < gunButtons[gun].GetComponentInChildren<UpgradeNumberController>().upgradeNo.Length; i++)
                    {
                        if (i <= SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(selectedGun, gun) - 1)
                        {
                            gunButtons[gun].GetComponentInChildren<UpgradeNumberController>().upgradeNo[i].SetActive(true);
                        }
                        else
                        {
                            gunButtons[gun].GetComponentInChildren<UpgradeNumberController>().upgradeNo[i].SetActive(false);
                        }
                    }
                }
            }
        }
        for (int i = 0; i < guns.Length; i++)
        {
            if (guns[i])
            {
                if (guns[i].GetComponent<GunPartsManager>())
                {
                    guns[i].GetComponent<GunPartsManager>().EnableUpdatedGunParts(selectedGun);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the whole screen from stored data. Any exception is caught and logged, so a missing
    /// reference stops the redraw without breaking the caller.
    /// </summary>
    public void SetupMenu()
    {
        try
        {
            GunInfo gunInfo = null;
            // gunInfo is read with the index held on entry. On the upgrade screen, selectedGun is
            // then replaced by the equipped gun for the rest of the method.
            switch (selectedGunType)
            {
                case GunType.SNIPER:
                    gunInfo = SingeltonBase<GunInfoManager>.Instance.GetSniperInfo(selectedGun);
                    if (isUpgardeScreen)
                        selectedGun = PreferenceManager.getSelectedGun();
                    break;
                case GunType.SMG:
                    gunInfo = SingeltonBase<GunInfoManager>.Instance.GetSMGInfo(selectedGun);
                    if (isUpgardeScreen)
                        selectedGun = SingeltonBase<GunInfoManager>.Instance.SelectedSMG;
                    break;
            }

            if (gunInfo == null)
            {
                return;
            }

            MenuManager.MenuStates menuState = SingeltonBase<MenuManager>.Instance.GetCurrentMenuState();

            setupUpgradedParts();


            if (menuState == MenuManager.MenuStates.GUNSHOP1 || menuState == MenuManager.MenuStates.GUNSHOP3)
            {
                gunName.text = gunInfo.name;

                float damage = GetSelectedGunUpgradeValue((int)GunAttributes.Damage);
                float stability = GetSelectedGunUpgradeValue((int)GunAttributes.Stability);
                float range = GetSelectedGunUpgradeValue((int)GunAttributes.Range);
                float zoom = GetSelectedGunUpgradeValue((int)GunAttributes.Zoom);
                float ammo = GetSelectedGunUpgradeValue((int)GunAttributes.Ammo);
                float reloadTime = GetSelectedGunUpgradeValue((int)GunAttributes.ReloadTime);

                // Each stat is capped at its maximum before display. Reload time is capped from
                // the other side, so it never shows below maxReloadTime.
                damage = damage > gunInfo.maxDamage ? gunInfo.maxDamage : damage;
                stability = stability > gunInfo.maxStability ? gunInfo.maxStability : stability;
                range = range > gunInfo.maxRange ? gunInfo.maxRange : range;
                zoom = zoom > gunInfo.maxZoom ? gunInfo.maxZoom : zoom;
                ammo = ammo > gunInfo.maxAmmo ? gunInfo.maxAmmo : ammo;
                reloadTime = reloadTime < gunInfo.maxReloadTime ? gunInfo.maxReloadTime : reloadTime;

                damageValueLabel.text = string.Format("{0}", damage);
                // Stability is shown as a percent of its maximum, rounded up. Example: stability
                // 45 with max 60 gives 4500/60 = 75, so "75%".
                stabilityValueLabel.text = string.Format("{0}%", Mathf.CeilToInt((stability * 100) / gunInfo.maxStability));
                rangeValueLabel.text = string.Format("{0}m", range);
                zoomValueLabel.text = string.Format("{0}x", zoom);
                ammoValueLabel.text = string.Format("{0}", ammo);
                reloadValueLabel.text = string.Format("{0}/{1}", reloadTime, gunInfo.maxReloadTime);

                damageValueBar.fillAmount = damage / gunInfo.maxDamage;
                stabilityValueBar.fillAmount = stability / gunInfo.maxStability;
                rangeValueBar.fillAmount = range / gunInfo.maxRange;
                zoomValueBar.fillAmount = zoom / gunInfo.maxZoom;
                ammoValueBar.fillAmount = ammo / gunInfo.maxAmmo;
                reloadValueBar.fillAmount = reloadTime / gunInfo.maxReloadTime;

                MaxdamageValueLabel.text = "/" + gunInfo.maxDamage.ToString();
                MaxstabilityValueLabel.text = "/100%";
                MaxrangeValueLabel.text = "/" + gunInfo.maxRange.ToString() + "m";
                MaxzoomValueLabel.text = "/" + gunInfo.maxZoom.ToString() + "x";
                MaxammoValueLabel.text = "/" + gunInfo.maxAmmo.ToString();

                // Clears all six preview fields, so only the previews the selected part affects
                // are filled below.
                ResetUpgardeIndicators();

                // Muzzle and Ammo both raise damage. The preview adds level/10 of the starting
                // damage and shows +0 at max. Example: level 2 with startingDamage 50 gives +10.0,
                // and the bar fills to (10 + 50) / maxDamage.
                if (isUpgardeScreen && (selectedUpgarde == (int)GunAttributesParts.Muzzle || selectedUpgarde == (int)GunAttributesParts.Ammo))
                {
                    damageUpgradeValueLabel.text = string.Format("+{0:0.0}", (damage == gunInfo.maxDamage) ? 0 : (GetSelectedGunUpgradeLevel((int)GunAttributes.Damage) / 10f) * gunInfo.startingDamage);
                    damageUpgradeValueBar.fillAmount = ((((GetSelectedGunUpgradeLevel((int)GunAttributes.Damage) / 10f) * gunInfo.startingDamage) + gunInfo.startingDamage) / gunInfo.maxDamage);
                }

                if (isUpgardeScreen && (selectedUpgarde == (int)GunAttributesParts.Muzzle || selectedUpgarde == (int)GunAttributesParts.Scope))
                {
                    stabilityUpgradeValueLabel.text = string.Format("+{0:0.0}", (stability == gunInfo.maxStability) ? 0 : (GetSelectedGunUpgradeLevel((int)GunAttributes.Stability) / 10f) * gunInfo.startingStability);
                    stabilityUpgradeValueBar.fillAmount = ((((GetSelectedGunUpgradeLevel((int)GunAttributes.Stability) / 10f) * gunInfo.startingStability) + gunInfo.startingStability) / gunInfo.maxStability);
                }

                if (isUpgardeScreen && selectedUpgarde == (int)GunAttributesParts.Grip)
                {
                    rangeUpgradeValueLabel.text = string.Format("+{0:0.0}", (range == gunInfo.maxRange) ? 0 : (GetSelectedGunUpgradeLevel((int)GunAttributes.Range) / 10f) * gunInfo.startingRange);
                    rangeUpgradeValueBar.fillAmount = ((((GetSelectedGunUpgradeLevel((int)GunAttributes.Range) / 10f) * gunInfo.startingRange) + gunInfo.startingRange) / gunInfo.maxRange);
                }

                // The argument here is a string, so the numeric format is ignored and the label
                // reads "+1", or "+0" at max. The bar shows the current zoom plus one step.
                if (isUpgardeScreen && selectedUpgarde == (int)GunAttributesParts.Scope)
                {
                    zoomUpgradeValueLabel.text = string.Format("+{0:0.0}", ((zoom == gunInfo.maxZoom) ? "0" : "1"));
                    zoomUpgradeValueBar.fillAmount = ((GetSelectedGunUpgradeValue((int)GunAttributes.Zoom) + 1) / gunInfo.maxZoom);
                }

                if (isUpgardeScreen && selectedUpgarde == (int)GunAttributesParts.Magazine)
                {
                    ammoUpgradeValueLabel.text = string.Format("+{0:0.0}", ((ammo == gunInfo.maxAmmo) ? "0" : "1"));
                    ammoUpgradeValueBar.fillAmount = ((GetSelectedGunUpgradeValue((int)GunAttributes.Ammo) + 1) / gunInfo.maxAmmo);
                }

                // The Ammo part lowers reload time, so the preview subtracts 0.1 and shows "-0"
                // once the cap is reached.
                if (isUpgardeScreen && selectedUpgarde == (int)GunAttributesParts.Ammo)
                {
                    reloadUpgradeValueLabel.text = string.Format("-{0:0.0}", (reloadTime == gunInfo.maxReloadTime) ? "0" : "0.1");
                    reloadUpgradeValueBar.fillAmount = ((GetSelectedGunUpgradeValue((int)GunAttributes.ReloadTime) - 0.1f) / gunInfo.maxReloadTime);
                }

                // Shows only the selected model of the active class and hides every model of the
                // other class at the same index. Auto-rotation is off on the upgrade screen so the
                // camera close-ups stay lined up.
                for (int count = 0; count < (selectedGunType == GunType.SNIPER ? guns.Length : smgs.Length); count++)
                {
                    if (selectedGunType == GunType.SNIPER)
                    {
                        guns[count].SetActive(count == selectedGun);
                        smgs[count].SetActive(false);

                        if (guns[count].GetComponent<Rotate>())
                            guns[count].GetComponent<Rotate>().enabled = !isUpgardeScreen;

                        // The slide-in: the model jumps to local x = 7 and eases out to x = 3.9
                        // (sniper) or 4 (SMG) in 0.7 seconds.
                        if (count == selectedGun && isGunSwitched)
                        {
                            guns[count].transform.localPosition = new Vector3(7, 0.18f, 0);
                            iTween.MoveTo(guns[count],
                                iTween.Hash("x", 3.9f,
                                            "time", 0.7f,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.easeOutCirc));

                            isGunSwitched = false;
                        }
                    }
                    else
                    {
                        smgs[count].SetActive(count == selectedGun);
                        guns[count].SetActive(false);

                        smgs[count].GetComponent<Rotate>().enabled = !isUpgardeScreen;

                        if (count == selectedGun && isGunSwitched)
                        {
                            smgs[count].transform.localPosition = new Vector3(7, 0.1f, 0);
                            iTween.MoveTo(smgs[count],
                                iTween.Hash("x", 4,
                                            "time", 0.7f,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.easeOutCirc));
                            isGunSwitched = false;
                        }
                    }
                }

                if (menuState == MenuManager.MenuStates.GUNSHOP3)
                {
                    // Upgrade mode: the buy button becomes a gold upgrade button priced for the
                    // selected part, and the highlight moves under that part's button. The first
                    // four selector labels are renamed after the parts. At part level 5 the button
                    // is disabled and reads "Maxed".
                    if (isUpgardeScreen)
                    {
                        buyButton.interactable = true;
                        currencyIcon.enabled = true;
                        buyButton.image.sprite = upgradeButtonUpSprite;
                        currencyIcon.sprite = goldIcon;
                        equipButton.gameObject.SetActive(false);
                        SpriteState spriteState = new SpriteState { pressedSprite = upgradeButtonPressedSprite, disabledSprite = upgradeButtonPressedSprite };
                        buyButton.spriteState = spriteState;

                        gunPriceLabel.text = GetSelectedUpgradePrice(gunInfo).ToString();
                        highlightedSprite.transform.SetParent(gunButtons[selectedUpgarde].transform, false);
                        highlightedSprite.transform.localPosition = new Vector3(11.9f, 4.5f, 0);
                        gun1NameLabel.text = "Muzzle";
                        gun2NameLabel.text = "Scope";
                        gun3NameLabel.text = "Ammo";
                        gun4NameLabel.text = "Magazine";
                            if (IsSelectedUpgradeMaxed())
                            {
                                buyButton.interactable = false;
                                gunPriceLabel.text = "Maxed";
                                currencyIcon.enabled = false;
                            }
                    }
                    else
                    {
                        // Shop mode: an unlocked gun shows Equip or Equipped and a locked gun
                        // shows buy. The sprites and currency icon follow whether the gun costs
                        // gems or gold, and the highlight sits on that gun's button.
                        bool isGunUnlocked = IsSelectedGunUnlocked();
                        bool isGunEquipped = IsSelectedGunEquipped();
                        equipButton.gameObject.SetActive(isGunUnlocked);
                        buyButton.gameObject.SetActive(!isGunUnlocked);
                        equipLabel.text = (isGunEquipped ? "Equipped" : "Equip");
                        currencyIcon.sprite = gunInfo.isUnlockedByGems ? gemsIcon : goldIcon;
                        buyButton.image.sprite = gunInfo.isUnlockedByGems ? buyonGemsUpSprite : buyOnGoldUpSprite;
                        SpriteState spriteState = new SpriteState { pressedSprite = gunInfo.isUnlockedByGems ? buyonGemsPressedSprite : buyOnGoldPressedSprite, disabledSprite = gunInfo.isUnlockedByGems ? buyonGemsPressedSprite : buyOnGoldPressedSprite };
                        buyButton.spriteState = spriteState;
                        gunPriceLabel.text = gunInfo.price.ToString();
                        highlightedSprite.transform.SetParent(gunButtons[selectedGun].transform, false);
                        highlightedSprite.transform.localPosition = Vector3.zero;
                        SetGunNames();
                    }
                }
            }
            else if (menuState == MenuManager.MenuStates.GUNSHOP2)
            {
                // The featured screen always presents the last sniper, showing its full price
                // beside the half price that OnBuyFeaturedGunButton charges.
                bool isFeaturedGunUnlocked = SingeltonBase<GunInfoManager>.Instance.GetUnlockedSnipers(SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1);
                bool isFeaturedGunEquipped = SingeltonBase<GunInfoManager>.Instance.SelectedSniper == SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1;
                int featuredGunNo = SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1;
                GunInfo gunInfo1 = SingeltonBase<GunInfoManager>.Instance.GetSniperInfo(SingeltonBase<GunInfoManager>.Instance.snipersData.Length - 1);
                featuredGunEquippedButton.gameObject.SetActive(isFeaturedGunUnlocked);
                featuredGunBuyButton.gameObject.SetActive(!isFeaturedGunUnlocked);
                featuredGunEquipLabel.text = (isFeaturedGunEquipped ? "Equipped" : "Equip");
                featuredGunName.text = gunInfo1.name;
                gunActualPriceLabel.text = gunInfo1.price.ToString();
                gunPriceLabel.text = Mathf.RoundToInt(gunInfo1.price / 2).ToString();
                for (int count = 0; count < featuredGuns.Length; count++)
                {
                    featuredGuns[count].SetActive(count == featuredGunNo);
                }
            }
            EnableButtonsOnTimedUpgrades();
        }
        catch (System.Exception e)
        {
            Debug.Log("" + e);
        }

    }

    /// <summary>
    /// Returns 1 when the class is NONE, so price and preview formulas still act as if at the first
    /// level.
    /// </summary>
    int GetSelectedGunUpgradeLevel(int upgradeNo)
    {
        int upgradeLevel = 1;
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                upgradeLevel = SingeltonBase<GunInfoManager>.Instance.GetSniperUpgarde(selectedGun, upgradeNo);
                break;
            case GunType.SMG:
                upgradeLevel = SingeltonBase<GunInfoManager>.Instance.GetSmgUpgrades(selectedGun, upgradeNo);
                break;
        }
        return upgradeLevel;
    }

    /// <summary>
    /// Part levels exist only for snipers; any other class gets 1.
    /// </summary>
    int GetSelectedSniperPartsUpgrade(int upgradeNo)
    {
        int upgradeLevel = 1;
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                upgradeLevel = SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(selectedGun, upgradeNo);
                break;
        }
        return upgradeLevel;
    }

    /// <summary>
    /// Only the class is passed; GunInfoManager decides which gun's stat value is returned.
    /// </summary>
    float GetSelectedGunUpgradeValue(int upgradeNo)
    {
        return SingeltonBase<GunInfoManager>.Instance.GetSelectedGunAttributeValueByAttributeId((selectedGunType == GunType.SNIPER), upgradeNo);
    }

    bool IsSelectedGunUnlocked()
    {
        bool isUnlocked = false;
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                isUnlocked = SingeltonBase<GunInfoManager>.Instance.GetUnlockedSnipers(selectedGun);
                break;
            case GunType.SMG:
                isUnlocked = SingeltonBase<GunInfoManager>.Instance.GetUnlockedSMGs(selectedGun);
                break;
        }
        return isUnlocked;
    }

    bool IsSelectedGunEquipped()
    {
        bool isEquipped = false;
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                isEquipped = (SingeltonBase<GunInfoManager>.Instance.SelectedSniper == selectedGun);
                break;
            case GunType.SMG:
                isEquipped = (SingeltonBase<GunInfoManager>.Instance.SelectedSMG == selectedGun);
                break;
        }
        return isEquipped;
    }

    /// <summary>
    /// Fills the four selector labels from the class's data, which must hold at least four guns.
    /// The class must not be NONE, because gunsData stays null in that case.
    /// </summary>
    void SetGunNames()
    {
        GunInfo[] gunsData = null;
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                gunsData = SingeltonBase<GunInfoManager>.Instance.snipersData;
                break;
            case GunType.SMG:
                gunsData = SingeltonBase<GunInfoManager>.Instance.SmgsData;
                break;
        }

        gun1NameLabel.text = gunsData[0].name;
        gun2NameLabel.text = gunsData[1].name;
        gun3NameLabel.text = gunsData[2].name;
        gun4NameLabel.text = gunsData[3].name;
    }

    GunInfo GetSelectedGunInfo()
    {
        GunInfo gunInfo = null;
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                gunInfo = SingeltonBase<GunInfoManager>.Instance.GetSniperInfo(selectedGun);
                break;
            case GunType.SMG:
                gunInfo = SingeltonBase<GunInfoManager>.Instance.GetSMGInfo(selectedGun);
                break;
        }
        return gunInfo;
    }

    void UnlockSelectedGun()
    {
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                SingeltonBase<GunInfoManager>.Instance.SetUnlockedSniper(selectedGun, true);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gunshop:Sniper:Sniper" + (selectedGun + 1) + ":buy");
                break;
            case GunType.SMG:
                SingeltonBase<GunInfoManager>.Instance.SetUnlockedSmgs(selectedGun, true);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gunshop:SMG:SMG" + (selectedGun + 1) + ":buy");
                break;
        }
    }

    /// <summary>
    /// Price grows by half its base per level above 1: base × (1 + 0.5 × (level − 1)). Example:
    /// base 100 at level 3 gives 100 × 1 + 100 = 200. Each part is priced by the stat it raises,
    /// and an index outside 0–4 costs 0.
    /// </summary>
    int GetSelectedUpgradePrice(GunInfo gunInfo)
    {
        float price = 0;
        switch (selectedUpgarde)
        {
            case 0:
                price = (gunInfo.muzzleStartingPrice * ((GetSelectedGunUpgradeLevel((int)GunAttributes.Damage) - 1) * 0.5f)) + gunInfo.muzzleStartingPrice;
                break;
            case 1:
                price = (gunInfo.scopeStartingPrice * ((GetSelectedGunUpgradeLevel((int)GunAttributes.Zoom) - 1) * 0.5f)) + gunInfo.scopeStartingPrice;
                break;
            case 2:
                price = (gunInfo.ammoStartingPrice * ((GetSelectedGunUpgradeLevel((int)GunAttributes.ReloadTime) - 1) * 0.5f)) + gunInfo.ammoStartingPrice;
                break;
            case 3:
                price = (gunInfo.magzineStartingPrice * ((GetSelectedGunUpgradeLevel((int)GunAttributes.Ammo) - 1) * 0.5f)) + gunInfo.magzineStartingPrice;
                break;
            case 4:
                price = (gunInfo.gripStartingPrice * ((GetSelectedGunUpgradeLevel((int)GunAttributes.Range) - 1) * 0.5f)) + gunInfo.gripStartingPrice;
                break;
        }
        return Mathf.RoundToInt(price);
    }

    /// <summary>
    /// For snipers, each part raises its stats by one level and its part level by one, then logs
    /// the new part level with a 0-based gun index. Muzzle raises damage and stability; Ammo raises
    /// damage and reload; Scope, Magazine and Grip each raise one stat. SMGs raise stats only: they
    /// have no part levels and no case for index 4.
    /// </summary>
    void UpgradeGun()
    {
        switch (selectedGunType)
        {
            case GunType.SNIPER:
                switch (selectedUpgarde)
                {
                    case 0:
                        SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade(selectedGun, (int)GunAttributes.Damage, GetSelectedGunUpgradeLevel((int)GunAttributes.Damage) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade(selectedGun, (int)GunAttributes.Stability, GetSelectedGunUpgradeLevel((int)GunAttributes.Stability) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSniperPartsUpgrade(selectedGun, (int)GunAttributesParts.Muzzle, GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Muzzle) + 1);

                        int upgradeLevel = GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Muzzle);
                        SingeltonBase<GAManager>.Instance.LogDesignEvent("GunShop:Gun" + selectedGun + ":Upgrades:Barrel:Level" + upgradeLevel);
                        break;
                    case 1:
                        SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade(selectedGun, (int)GunAttributes.Zoom, GetSelectedGunUpgradeLevel((int)GunAttributes.Zoom) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSniperPartsUpgrade(selectedGun, (int)GunAttributesParts.Scope, GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Scope) + 1);

                        upgradeLevel = GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Scope);
                        SingeltonBase<GAManager>.Instance.LogDesignEvent("GunShop:Gun" + selectedGun + ":Upgrades:Scope:Level" + upgradeLevel);
                        break;
                    case 2:
                        SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade(selectedGun, (int)GunAttributes.Damage, GetSelectedGunUpgradeLevel((int)GunAttributes.Damage) + 1);

                        SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade(selectedGun, (int)GunAttributes.ReloadTime, GetSelectedGunUpgradeLevel((int)GunAttributes.ReloadTime) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSniperPartsUpgrade(selectedGun, (int)GunAttributesParts.Ammo, GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Ammo) + 1);

                        upgradeLevel = GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Ammo);
                        SingeltonBase<GAManager>.Instance.LogDesignEvent("GunShop:Gun" + selectedGun + ":Upgrades:Ammo:Level" + upgradeLevel);
                        break;
                    case 3:
                        SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade(selectedGun, (int)GunAttributes.Ammo, GetSelectedGunUpgradeLevel((int)GunAttributes.Ammo) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSniperPartsUpgrade(selectedGun, (int)GunAttributesParts.Magazine, GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Magazine) + 1);

                        upgradeLevel = GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Magazine);
                        SingeltonBase<GAManager>.Instance.LogDesignEvent("GunShop:Gun" + selectedGun + ":Upgrades:Magazine:Level" + upgradeLevel);
                        break;
                    case 4:
                        SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade(selectedGun, (int)GunAttributes.Range, GetSelectedGunUpgradeLevel((int)GunAttributes.Range) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSniperPartsUpgrade(selectedGun, (int)GunAttributesParts.Grip, GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Grip) + 1);

                        upgradeLevel = GetSelectedSniperPartsUpgrade((int)GunAttributesParts.Grip);

                        SingeltonBase<GAManager>.Instance.LogDesignEvent("GunShop:Gun" + selectedGun + ":Upgrades:Grip:Level" + upgradeLevel);
                        break;
                }
                break;
            case GunType.SMG:
                switch (selectedUpgarde)
                {
                    case 0:
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.Damage, GetSelectedGunUpgradeLevel((int)GunAttributes.Damage) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.Stability, GetSelectedGunUpgradeLevel((int)GunAttributes.Stability) + 1);
                        break;
                    case 1:
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.Stability, GetSelectedGunUpgradeLevel((int)GunAttributes.Stability) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.Range, GetSelectedGunUpgradeLevel((int)GunAttributes.Range) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.Zoom, GetSelectedGunUpgradeLevel((int)GunAttributes.Zoom) + 1);
                        break;
                    case 2:
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.Damage, GetSelectedGunUpgradeLevel((int)GunAttributes.Damage) + 1);
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.ReloadTime, GetSelectedGunUpgradeLevel((int)GunAttributes.ReloadTime) + 1);

                        break;
                    case 3:
                        SingeltonBase<GunInfoManager>.Instance.SetSmgUpgrade(selectedGun, (int)GunAttributes.Ammo, GetSelectedGunUpgradeLevel((int)GunAttributes.Ammo) + 1);
                        break;
                }
                break;
        }
    }

    void ResetUpgardeIndicators()
    {
        damageUpgradeValueLabel.text = string.Empty;
        damageUpgradeValueBar.fillAmount = 0;
        stabilityUpgradeValueLabel.text = string.Empty;
        stabilityUpgradeValueBar.fillAmount = 0;
        rangeUpgradeValueLabel.text = string.Empty;
        rangeUpgradeValueBar.fillAmount = 0;
        zoomUpgradeValueLabel.text = string.Empty;
        zoomUpgradeValueBar.fillAmount = 0;
        ammoUpgradeValueLabel.text = string.Empty;
        ammoUpgradeValueBar.fillAmount = 0;
        reloadUpgradeValueLabel.text = string.Empty;
        reloadUpgradeValueBar.fillAmount = 0;
    }

    /// <summary>
    /// Starts a mission only if energy could be spent. The tutorial is then marked as done, and the
    /// scene load waits one second after the energy animation.
    /// </summary>
    public void OnPlayButton()
    {
        if (SingeltonBase<MenuManager>.Instance.DeductEnergyWithAnimation(startMissionButton))
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughUpgradeTutorial(true);
            topBarScript.ReduceEnergyInTopBar();
            Invoke("OnPlayActions", 1f);
        }
    }

    /// <summary>
    /// Selected_Level is one higher than the scene number, so Selected_Level 3 targets "Level2";
    /// the loading scene reads SwitchScreenScript.Target.
    /// </summary>
    void OnPlayActions()
    {
        SingeltonBase<MenuManager>.Instance.LoadMenu(MenuManager.MenuStates.LOADING);

        SwitchScreenScript.Target = "Level" + (Constants.Selected_Level - 1).ToString();
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// Hides every sniper and SMG model; each array entry must be set, or the loop throws.
    /// </summary>
    public void DisableGuns()
    {
        foreach (var item in guns)
        {
            item.SetActive(false);
        }

        foreach (var item in smgs)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// Level 5 is the cap for a part. It is read for the gun stored in PreferenceManager, not for
    /// selectedGun.
    /// </summary>
    bool IsSelectedUpgradeMaxed()
    {
        return (SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde(PreferenceManager.getSelectedGun(), selectedUpgarde) >= 5);
    }
}
