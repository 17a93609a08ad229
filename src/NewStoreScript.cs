/*
 * Runs the gun shop screen. It selects a gun by index, shows that gun's stats from LoadGunData,
 * switches the buy, equip and upgrade buttons, charges gold or cash, and opens the in-app purchase
 * screen when the balance is too low. Awake registers this component as
 * MainMenuManager.Instance.StoreMenu. OnEnable and OnDisable hook the InAppHandler purchase events
 * to setBoughtGunAfterInApp. The shared state is gunMoveCounter, the zero-based index of the gun
 * on display: onSniperButton sets it, and CheckGunStatus, OnBuyGun, BuyWeapon and
 * updateAfterBuying read it. Tutorial preference flags decide when tutorial steps are forced, and
 * canClick with SetCanClick accepts one selection or upgrades press per ClickWait seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Watermelon;

public class NewStoreScript : MonoBehaviour
{
    public MultiplayerUIController multiUIController;
    /// <summary>
    /// Raised by onPlayPressed after the store deactivates itself, and only if something has
    /// subscribed.
    /// </summary>
    public static event Action OnStorePlayPressed;
    public static event Action OnGunUpgraded;
    public static event Action OnShieldUpgraded;
    /// <summary>
    /// Named zero-based values for gunMoveCounter. The order is not grouped by category: Sniper5 to
    /// Sniper8 (12 to 15) come after the Special1 to Special4 block, and Auto9 (24) comes before
    /// Sniper9 to Sniper12.
    /// </summary>
    public static class GunIDForGunMoveCounter
    {
        public const int Sniper1 = 0;
        public const int Sniper2 = 1;
        public const int Sniper3 = 2;
        public const int Sniper4 = 3;
        public const int Auto1 = 4;
        public const int Auto2 = 5;
        public const int Auto3 = 6;
        public const int Auto4 = 7;
        public const int Special1 = 8;
        public const int Special2 = 9;
        public const int Special3 = 10;
        public const int Special4 = 11;
        public const int Sniper5 = 12;
        public const int Sniper6 = 13;
        public const int Sniper7 = 14;
        public const int Sniper8 = 15;
        public const int Auto5 = 16;
        public const int Auto6 = 17;
        public const int Auto7 = 18;
        public const int Auto8 = 19;
        public const int Special5 = 20;
        public const int Special6 = 21;
        public const int Special7 = 22;
        public const int Special8 = 23;
        public const int Auto9 = 24;
        public const int Sniper9 = 25;
        public const int Sniper10 = 26;
        public const int Sniper11 = 27;
        public const int Sniper12 = 28;
    }

    /// <summary>
    /// updateCashCoin parses the current text of both labels with Convert.ToInt32 as the start of
    /// its count animation, so the labels must hold plain integers.
    /// </summary>
    public Text txtPlayerCash,txtPlayerCoins;
    public GameObject LevelNeededGO;
    /// <summary>
    /// Indexed by gunMoveCounter in onSniperButton, so it needs an entry for every index that can
    /// be selected.
    /// </summary>
    public GunPartsManager[] UpdateBarrelGunShopObject;
    /// <summary>
    /// Refreshed in Start and onMissionsButton at the current gunMoveCounter, which refreshes the
    /// menu's preview of the equipped gun parts.
    /// </summary>
    public GunPartsManager[] UpdateMenuGunShopObject;
    public GunShopController UpgradeController;
    public AnimateTweenUsingPositionArray MachineBottomBar;
    public AnimateTweenUsingPositionArray CategoryScreenUpgrdaesection;
    public AnimateTweenUsingPositionArray GunsModel;
    public AnimateTweenUsingPositionArray ButtonsCategorySection;
    public AnimateTweenUsingPositionArray LevelScreen;
    public AnimateTweenUsingPositionArray LevelScreen2;
    public AnimateTweenUsingPositionArray squadScreen;
    public AnimateTweenUsingPositionArray TrainingLevelScreen;
    public AnimateTweenUsingPositionArray LevelModes;
    /// <summary>
    /// One model per gun index; ChangeGun and the first UpdateGunsStats call activate only the
    /// entry at the shown index.
    /// </summary>
    public GameObject[] Guns;
    /// <summary>
    /// Awake fills entry i from GunDataList[i], so GunDataList must have at least as many entries
    /// as this array.
    /// </summary>
    public Text[] GunNames;
    /// <summary>
    /// Zero-based index of the gun on display. onSniperButton sets it to its one-based id minus
    /// one.
    /// </summary>
    public int gunMoveCounter;
    private MainMenuManager MenuScript;
    public GameObject ButtonBuyGun;
    public GameObject ButtonquipGun;
    public GameObject EquippedTag;
    public GameObject ButtonUpgrades;
    public GameObject GoldIcon, CashIcon;

    [HideInInspector]
    public int DiscountedPrice = -1;

    public Image DamageBar, RangeBar, StabilityBar, ZoomBar, ClipSizeBar;
    public Text GunPrice;
    /// <summary>
    /// Set in Awake so that the first UpdateGunsStats call also activates the matching model
    /// directly. It is cleared after that call.
    /// </summary>
    private bool isFromAwake;
    public AnimateTweenUsingPositionArray IAPScreen;

    int RequiredCoins, RquiredCash;
    private int DelayedUpdateId, DelayedGunId;
    public AudioSource gunBuySound;

    public Transform PlayButton;

    /// <summary>
    /// Cleared on an accepted press and restored by SetCanClick after ClickWait seconds; presses in
    /// between are ignored.
    /// </summary>
    private bool canClick = true;


    /// <summary>
    /// Cached in Start and compared with each locked gun's unlock level in CheckGunStatus.
    /// </summary>
    int _LatestLevel;
    private float ClickWait = 1.2f;
     /// <summary>
     /// Static, so it persists across store instances in the running process; ForceStore redirects
     /// at most once per run.
     /// </summary>
     static bool isForceStoreFirstTime = true;

    /// <summary>
    /// These are optional. UpdateGunsStats writes them only when all ten text fields below are
    /// assigned.
    /// </summary>
    [Tooltip("assign If text fields used for showing the properties of guns")]
    public Text StabilityText,ZoomText,DamageText,ClipSize,RangeText;
    public Text MaxStabilityText,MaxZoomText,MaxDamageText,MaxClipSize,MaxRangeText;

    private void Awake()
    {
    
        // MainMenuManager.Instance must already exist when this Awake runs, and it gets a
        // back-reference to this store.
        MenuScript = MainMenuManager.Instance;
        MenuScript.StoreMenu = this;
        
        isFromAwake = true;
        
        for (int i = 0; i < GunNames.Length; i++)
        {
            // Each name is passed through Constants.ResolveTextSize with 30 before it is shown.
            GunNames[i].text = Constants.ResolveTextSize(SingeltonBase<LoadGunData>.Instance.GunDataList[i].name, 30);
        }
       
        // The buy tutorial is scheduled 3 seconds after load only if it is unfinished, the player
        // came from gameplay, and the latest level is exactly 3. Invoke looks the method up by its
        // string name, so renaming enforceGunBuyTutorial breaks this silently.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun() &&
            Constants.isComingFromGameplay &&
            PreferenceManager.getLatestLevel() == 3)
            Invoke("enforceGunBuyTutorial", 3);
    }

    void OnEnable()
    {
        // All three purchase events go to the same handler. The matching removals in OnDisable
        // stop a disabled store from reacting to purchases.
        InAppHandler.GunPurchasedDiscounted += setBoughtGunAfterInApp;
        InAppHandler.GunPurchased += setBoughtGunAfterInApp;
        InAppHandler.GunMaxed += setBoughtGunAfterInApp;
    }

    void OnDisable()
    {
        InAppHandler.GunPurchasedDiscounted -= setBoughtGunAfterInApp;
        InAppHandler.GunPurchased -= setBoughtGunAfterInApp;
        InAppHandler.GunMaxed -= setBoughtGunAfterInApp;

    }

    public void enforceGunBuyTutorial()
    {        
        // A GunBuyStoreTutorial must exist in the scene when the delayed Invoke fires.
        FindObjectOfType<GunBuyStoreTutorial>().enforceWelcomeDialogue();
    }

    public void ForceStore()
    {
        // Only at latest level 3 and only on the first call in this run: it hides the tutorial
        // overlays and opens the store through MainMenuManager.
        if (PreferenceManager.getLatestLevel() == 3 &&
            isForceStoreFirstTime)
        {
            GunBuyStoreTutorial _GunStoreTutorial = 
                FindObjectOfType<GunBuyStoreTutorial>();
            _GunStoreTutorial.DisableAll();
            FindObjectOfType<MainMenuManager>().OnStoreButtonPressed();

            // The flag is cleared before the delayed call, so a second ForceStore does nothing
            // even if the tutorial is still unfinished.
            isForceStoreFirstTime = false;
            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
            {
                // Waits 1.3 seconds before forcing gun selection; the method is found by its
                // string name.
                Invoke("enforcegunselection",1.3f);
            }
        }
    }

    void enforcegunselection()
    {
        GunBuyStoreTutorial _GunStoreTutorial =
               FindObjectOfType<GunBuyStoreTutorial>();
        _GunStoreTutorial.EnforceGunSelection();
    }

    void Start()
    {
        
        // Caches the latest level for CheckGunStatus before any gun is checked.
        _LatestLevel = PreferenceManager.getLatestLevel();

        Sniper3DLevelManager[] LevelMngrs = FindObjectsOfType<Sniper3DLevelManager>();
        Sniper3DLevelManager LevelManager = null;
        foreach (Sniper3DLevelManager item in LevelMngrs)
        {
            LevelManager = item;
            break;
        }
        // Uses the inspector value of gunMoveCounter to draw the barrel and scope of the starting
        // gun, then publishes that index to Constants.
        UpdateMenuGunShopObject[gunMoveCounter].UpdateBarrelGunShop(gunMoveCounter);
        UpdateMenuGunShopObject[gunMoveCounter].updateScopeGunShop(gunMoveCounter);
        Constants.gunMoveCounter = gunMoveCounter;
    }


    private void UpdateGunsStats(int index)
    {
        if (StabilityText && ZoomText && DamageText && ClipSize && RangeText && MaxStabilityText && MaxZoomText && MaxDamageText
            && MaxClipSize && MaxRangeText)
        {
            StabilityText.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunStability.ToString() + "%";
            // Shown zoom is maxGunZoom minus GunZoom minus 8. For example, maxGunZoom 20 and
            // GunZoom 10 display "2x", while the maximum label shows "/20x".
            ZoomText.text = (SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunZoom - SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunZoom - 8f).ToString() + "x";
            DamageText.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunDamage.ToString();
            ClipSize.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunClipSize.ToString();
            RangeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunRange.ToString() + "m";
            MaxStabilityText.text = "/" + SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunStability.ToString() + "%";
            MaxZoomText.text = "/" + SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunZoom.ToString() + "x";
            MaxDamageText.text = "/" + SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunDamage.ToString();
            MaxClipSize.text = "/" + SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunClipSize.ToString();
            MaxRangeText.text = "/" + SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunRange.ToString() + "m";
        }

        // Each bar fills to current divided by max. The float casts keep the division fractional:
        // stability 45 of 90 gives 0.5, not 0.
        StabilityBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunStability / (float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunStability;
        // Zoom is inverted, so a lower GunZoom fills more of the bar.
        ZoomBar.fillAmount = 1 - SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunZoom / SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunZoom;
        DamageBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunDamage / (float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunDamage;
        ClipSizeBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunClipSize / (float)SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunClipSize;
        RangeBar.fillAmount = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunRange / SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunRange;

        // Only the first call after Awake swaps models directly. Later selections swap through the
        // ChangeGun callback on the model tween.
        if (isFromAwake)
        {
            for (int i = 0; i < Guns.Length; i++)
            {
                if (index == i)
                {
                    Guns[i].gameObject.SetActive(true);
                }
                else
                {
                    Guns[i].gameObject.SetActive(false);
                }
            }
            isFromAwake = false;
        }
    }



    public Transform SniperGunSection;
    /// <summary>
    /// Entry into the shop from the category screen. It resets the model position, forces the
    /// weapon swipe if the store tutorial is unfinished, logs the flow, and selects a starting gun.
    /// </summary>
    public void OnMachineGun()
    {
        // the local position of the gun model changes when returning from the upgrades menu,
        // so it is reset to the default manually
        SniperGunSection.localPosition = new Vector3(0f, SniperGunSection.localPosition.y, SniperGunSection.localPosition.z);

        if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorial())
        {
            Sniper3DMenuTutorialManager _MenuTutorial =
                FindObjectOfType<Sniper3DMenuTutorialManager>();
            if(_MenuTutorial)
            { 
                _MenuTutorial.ForceWeaponSwipe();
            }
        }
        // Appends to the shared flow string on every visit, so repeated visits make it longer
        // before it is logged.
        Constants.EventFlowString2 += ":Gunshop";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventFlowString2);
        // buyGun condition set
        CheckGunStatus(0);
        Debug.Log("MachineGun");
        gunMoveCounter = 0;

        CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            // onSniperButton takes a one-based id: 2 selects index 1 while the buy tutorial is
            // pending, otherwise 1 selects index 0.
            onSniperButton(2);
        }
        else
        {
            onSniperButton(1);
        }

    }

    public void ToGunShop()
    {
    }

    /// <summary>
    /// Here id is zero-based: onSniperButton(id + 1) ends with gunMoveCounter equal to id. Before
    /// that it moves both level screens to position 1 and brings in the bottom bar and category
    /// sections.
    /// </summary>
    public void OnMachineGun(int id)
    {
        
        CheckGunStatus(1);
        LevelScreen.MoveToPostion(1, false, 0.5f);
        LevelScreen2.MoveToPostion(1, false, 0.5f);
        MachineBottomBar.MoveToPostion(0, false, 0.5f);

        gunMoveCounter = 0;
        ButtonsCategorySection.MoveToPostion(0, false, 0.65f);
        CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);
        onSniperButton(id + 1);
    }


    int StepCountDamage()
    {
        int GunCount = PreferenceManager.getSelectedGun() - 1;
        Debug.Log("DamageCalculated=" + (STATCONSTANTS.GunMaxDamage[GunCount] - STATCONSTANTS.GunMinDamage[GunCount]) / 10);
        return (STATCONSTANTS.GunMaxDamage[GunCount] - STATCONSTANTS.GunMinDamage[GunCount]) / 10;
    }

    float StepCountStability()
    {
        int GunCount = PreferenceManager.getSelectedGun() - 1;
        Debug.Log("StaabilityCalculated=" + (STATCONSTANTS.GunMaxStability[GunCount] - STATCONSTANTS.GunMinStability[GunCount]) / 10f);
        return (STATCONSTANTS.GunMaxStability[GunCount]- STATCONSTANTS.GunMinStability[GunCount]) / 10f;
    }
    float StepCountZoom()
    {
        int GunCount = PreferenceManager.getSelectedGun() - 1;
        Debug.Log("ZoomCalculated=" + (STATCONSTANTS.GunMaxZoom[GunCount] - STATCONSTANTS.GunMinZoom[GunCount]) / 10f);
        return (STATCONSTANTS.GunMaxZoom[GunCount] - STATCONSTANTS.GunMinZoom[GunCount]) / 10f;
    }

    int StepCountClipSize()
    {
        int GunCount = PreferenceManager.getSelectedGun() - 1;
        return (STATCONSTANTS.GunMaxCapacity[GunCount] - STATCONSTANTS.GunMinCapacity[GunCount]) / 10;
    }

    private System.Collections.IEnumerator waittimer(GenericTimer tim)
    {

         while (tim.RemainingSeconds>0)
        {            
            yield return null;
        }
         switch (DelayedUpdateId)
        {
            case 1:
                PreferenceManager.upgradeAirGunDamage(DelayedGunId, StepCountDamage());
                PreferenceManager.setGunUpgrading(DelayedGunId, 0);
                break;
            case 2:
                PreferenceManager.upgradeAirGunStability(DelayedGunId, StepCountStability());
                PreferenceManager.setGunUpgrading(DelayedGunId, 0);
                break;
            case 3:
                PreferenceManager.upgradeAirGunZoom(DelayedGunId, StepCountZoom());
                PreferenceManager.setGunUpgrading(DelayedGunId, 0);
                break;
            case 4:
                PreferenceManager.upgradeAirGunCapacity(DelayedGunId, StepCountClipSize());
                PreferenceManager.setGunUpgrading(DelayedGunId, 0);
                break;
            default:
                break;
        }
    }

    private bool checkUpgradeAchievements(int index)
    {
        if (PreferenceManager.getAirGunCapacityLevel(index) == 9 &&
            PreferenceManager.getAirGunDamageLevel(index) == 9 &&
            PreferenceManager.getAirGunZoomLevel(index) == 9 &&
            PreferenceManager.getAirGunStabilityLevel(index) == 9)
        {
            return true;
        }
        return false;
    }
    int UpdateId;

    /// <summary>
    /// Activates only Guns[gunMoveCounter], then returns GunsModel to position 0 at once. As the
    /// callback of the tween in onSniperButton, it runs after the move to position 1 has finished.
    /// </summary>
    private void ChangeGun()
    {
        for (int i = 0; i < Guns.Length; i++)
        { 
            if (gunMoveCounter ==  i)
            {
                Guns[i].gameObject.SetActive(true);
            }
            else
            {
                Guns[i].gameObject.SetActive(false);
            }
        }        

        GunsModel.MoveToPostion(0, false,0f);
    }

    /// <summary>
    /// selectedGun is one-based: 3 shows Guns[2].
    /// </summary>
    public void ChangeGun(int selectedGun)
    {
        gunMoveCounter = selectedGun - 1;
        ChangeGun();
    }

    /// <summary>
    /// First hides the upgrades button and the equipped tag so that each branch starts from the
    /// same state. An unlocked gun shows Equip, or shows the tag and Upgrades if it is already the
    /// selected gun. A locked gun shows Buy or the required level.
    /// </summary>
    private void CheckGunStatus(int index)
    {

        ButtonUpgrades.gameObject.SetActive(false);
        EquippedTag.gameObject.SetActive(false);

        if (Constants.getIsGunUnLocked(index))
        {
            LevelNeededGO.SetActive(false);
            ButtonquipGun.gameObject.SetActive(true);
            ButtonBuyGun.gameObject.SetActive(false);

            // The stored selection is compared with the zero-based index, matching OnSelectGun,
            // which stores gunMoveCounter.
            if (PreferenceManager.getSelectedGun() == index)
            {
                ButtonquipGun.gameObject.SetActive(false);
                EquippedTag.gameObject.SetActive(true);
                ButtonUpgrades.gameObject.SetActive(true);
            }
        }
        else
        {
            // The unlock table is read at index + 1. For example, index 4 reads entry 5; if that
            // entry is 10 and the latest level is 8, the Buy button is hidden and "10" is shown.
            int unlocklevel = GunsUnlockData._GunsUnlockData[index + 1];
            ButtonquipGun.gameObject.SetActive(false);
            if (_LatestLevel >= unlocklevel)
            {
                ButtonBuyGun.gameObject.SetActive(true);
                LevelNeededGO.SetActive(false);
            }
            else
            {
                ButtonBuyGun.gameObject.SetActive(false);
                LevelNeededGO.SetActive(true);
                TextMesh[] _ListTextMesh = LevelNeededGO.GetComponentsInChildren<TextMesh>();
                foreach (var Lvl in _ListTextMesh)
                {
                    // Only the child TextMesh named "LvlNumber" receives the level number.
                    if (Lvl.gameObject.name.Equals("LvlNumber"))
                        Lvl.text = unlocklevel.ToString();
                }

            }

            // The currency is read from the gun at gunMoveCounter, not from index, so the icon
            // reflects the gun currently on display.
            if (SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].currency == Constants.WEAPON_PURCHASE_CURRENCY_GOLD)
            {
                GoldIcon.SetActive(true);
                CashIcon.SetActive(false);
            }
            else
            {
                GoldIcon.SetActive(false);
                CashIcon.SetActive(true);
            }
        }
    }



    /// <summary>
    /// id is one-based, so id 3 shows index 2. The method updates stats and buttons, slides the
    /// model with ChangeGun as the completion callback, shows the in-app price text, and redraws
    /// barrel and scope. Presses during the ClickWait cooldown are ignored entirely.
    /// </summary>
    public void onSniperButton(int id)
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());

            // The tutorial buy step is forced only when the first gun is chosen, the buy tutorial
            // is unfinished, and a tutorial object exists.
            if (id == 1 && 
                !Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun() &&
                FindObjectOfType<GunBuyStoreTutorial>()
                )
            {
                FindObjectOfType<GunBuyStoreTutorial>().EnforceGunBuy();
            }

            gunMoveCounter = id - 1;
            UpdateGunsStats(gunMoveCounter);
            CheckGunStatus(gunMoveCounter);
            GunsModel.MoveToPostion(1, false, 0f,ChangeGun);

            
            GunPrice.text = SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].InAppOriginalPrice;

            UpdateBarrelGunShopObject[gunMoveCounter].UpdateBarrelGunShop(gunMoveCounter);
            UpdateBarrelGunShopObject[gunMoveCounter].updateScopeGunShop(gunMoveCounter);

            // Publishes the shown index for other code that reads Constants.gunCounter.
            Constants.gunCounter = gunMoveCounter;
        }
    }

    public void Sniper2Tutorial()
    {
        // Selecting index 1 this way is still subject to the canClick cooldown.
        onSniperButton(2);
    }

    void onPlayPressed()
    {
        // Hides the store before raising the event. It then loads the loading scene only when the
        // store was opened from the menu; otherwise it only records the gameplay scene state.
        gameObject.SetActive(false);
        if(OnStorePlayPressed!=null)
        {
            OnStorePlayPressed();
        }
        if (Constants.StoreFromMenu)
        {
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
        }
        else
        {
            Debug.Log("Scene name changed");
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        }
        
    }

    void onBackPressed()
    {
        gameObject.SetActive(false);
		// Records the menu state before loading the Menu scene by name.
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Application.LoadLevel("Menu");
    }

    //<MENU AREA> GUN BUY TUTORIAL ON CLICKING BUY
    public void GunBuyTutorialComplete()
    {
        // Marking the buy tutorial as done stops every later GetHasBeenThroughStoreTutorialBuyGun
        // check in this class from forcing tutorial steps.
        FindObjectOfType<GunBuyStoreTutorial>().enforcePlay();
        Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
    }

    public void OnSelectGun()
    {
        // The tutorial confirmation step runs whether or not the gun is unlocked.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            GunBuyStoreTutorial _GunStoreTutorial =
           FindObjectOfType<GunBuyStoreTutorial>();
            if(_GunStoreTutorial)
            {
                _GunStoreTutorial.EnforceGunBuyConfirmation();
            }
        }

        // Only an unlocked gun is equipped. The zero-based index is saved, the menu goes back, and
        // the event is logged; a locked gun gets no other response.
        if (Constants.getIsGunUnLocked(gunMoveCounter))
        {
            PreferenceManager.setSelectedGun(gunMoveCounter);
            MenuScript.OnBackButtonPressed();
			SingeltonBase<GAManager>.Instance.LogDesignEvent("GunShop:Gun" + gunMoveCounter + ":Equipped");
        }
    }

    private string getGunSelectGAEventString()
    {
        bool isGoldPurchase = STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == Constants.WEAPON_PURCHASE_CURRENCY_GOLD;
        if (isGoldPurchase)
        {
            return "GoldGun" + SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
        }
        else
        {
            return "CashGun" + SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
        }
    }

    /// <summary>
    /// Uses the same cooldown as gun selection, then opens the upgrades view through
    /// MainMenuManager before preparing it in UpgradeController.
    /// </summary>
    public void onUpgradesButton()
    {
        if(canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            MainMenuManager.Instance.OnUpgradesButtonPressed();
            UpgradeController.OnUpgradesButton();
        }
    }

    IEnumerator SetCanClick()
    {
        // Real-time wait of ClickWait seconds (1.2 by default) before presses are accepted again.
        yield return (new WaitForSeconds(ClickWait));

        canClick = true;
    }
    public void OnUpgradeRecommendationYes()
    {
        // Unlike onUpgradesButton, this path has no click cooldown.
        MainMenuManager.Instance.UpgradeSuggestionRedirection();
        UpgradeController.OnUpgradesButton();
    }
    public void onMissionsButton()
    {
        MainMenuManager.Instance.OnBackButtonPressed();
                // Goes back first, then redraws the menu preview for the gun currently at
                // gunMoveCounter.
                UpdateMenuGunShopObject[gunMoveCounter].UpdateBarrelGunShop(gunMoveCounter);
        UpdateMenuGunShopObject[gunMoveCounter].updateScopeGunShop(gunMoveCounter);
    }

    public void GunBuyInApp()
    {
        // Purchase_Gun receives one less than the shown index, for example 4 when index 5 is
        // displayed.
        InAppHandler.Purchase_Gun(gunMoveCounter - 1);
    }

 
    /// <summary>
    /// Logs the buy attempt and advances the tutorial. It then checks whether gold (currency 2) or
    /// cash covers the price and either buys through BuyWeapon or opens the in-app screen on a
    /// suggested pack.
    /// </summary>
    public void OnBuyGun()
    {
        Constants.EventFlowString += ":Buy";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Buy", ":Play");

        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            GunBuyStoreTutorial _GunStoreTutorial =
            FindObjectOfType<GunBuyStoreTutorial>();
            if(_GunStoreTutorial)
            {
                _GunStoreTutorial.EnforceGunEquip();
            }
        }


        /********Buying a weapon********/
        bool GunIsGoldPurchase = SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].currency == 2;
		bool CanPayForWeaponWithInGameCurrency = false;
		if (GunIsGoldPurchase) {
            // For gold guns DiscountedPrice, when set, replaces the list price; cash guns always
            // use the list price.
            if (DiscountedPrice == -1)
            {
                CanPayForWeaponWithInGameCurrency = Constants.getPlayerCoins() >= SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
            }
            else
            {
                CanPayForWeaponWithInGameCurrency = Constants.getPlayerCoins() >= DiscountedPrice;
            }

		}else {
			CanPayForWeaponWithInGameCurrency = Constants.getPlayerCash () >= SingeltonBase<LoadGunData>.Instance.GunDataList [gunMoveCounter].price;
		} 

        // Seconds left on the promo, negative once it has ended. A promo ending 90 seconds from
        // now gives 90.
        int timer =(int) (PreferenceManager.getPromoTimer() - DateTime.Now).TotalSeconds;

        // discountedWeaponInfo.id is compared with gunMoveCounter + 1, so that id is one-based.
        // With a running promo the check is redone against the discounted coin amount. If that is
        // affordable, the method returns without calling BuyWeapon or opening the in-app screen;
        // if not, it falls through to the in-app branch.
        if (Constants.discountedWeaponInfo!=null &&Constants.discountedWeaponInfo.id == gunMoveCounter + 1 &&
            PreferenceManager.getPromoTimer()!=DateTime.MinValue
            && timer>0)
        {
            CanPayForWeaponWithInGameCurrency= (Constants.getPlayerCoins() >= Constants.discountedWeaponInfo.discountedbuyingAmount);
            if (CanPayForWeaponWithInGameCurrency)
                return;
        }

		if (CanPayForWeaponWithInGameCurrency) {
           
            BuyWeapon(gunMoveCounter);
        } else {
            MenuScript.isIAPView=true;

			// Show the IAP MenuView. 
			int GunPrice = (int)SingeltonBase<LoadGunData>.Instance.GunDataList [gunMoveCounter].price;
			// Picks the first gold pack that would cover the list price. For example, 300 coins, a
			// price of 1000 and packs [500, 1200] select pack 1. If no pack is large enough, no
			// offer message is sent.
			if (GunIsGoldPurchase) {
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
				Constants.CashSelected = false;
				for (int i = 0; i < InAppHandler.GoldQuantities.Length; i++) {
					if (Constants.getPlayerCoins()+InAppHandler.GoldQuantities[i] >= GunPrice) {           
						IAPScreen.SendMessage ("GoldOfferSelected", i);
						break;
					}
				}
			} else {
				Constants.CashSelected=true;
				Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":AddCash", ":Play");
				for (int i = 0; i < InAppHandler.CashQuantities.Length; i++) {
					// The same first-fit search, run over cash packs against the player's cash.
					if (Constants.getPlayerCash()+InAppHandler.CashQuantities[i] >= GunPrice) {
						IAPScreen.SendMessage ("CashOfferSelected", i);
						break;
					}
				}
			}

            // On cancel it logs :Fail, moves the in-app screen to position 0, and then asks it for
            // the gold or cash view chosen when this purchase started.
            InAppHandler.InAppCanceled += () =>
            {
                Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Fail", ":Play");
                IAPScreen.MoveToPostion(0, false, 0f,
               () =>
               {
                   if (GunIsGoldPurchase)
                   {
                       IAPScreen.SendMessage("onGetCoins");
                   }
                   else
                   {
                       IAPScreen.SendMessage("onGetCash");
                   }
               });
            };
		}
    }

    /// <summary>
    /// itemID is zero-based. Balances come from ServerPreference, which is charged, and each new
    /// balance is copied into Constants so the labels animate to it. The purchase is stored under
    /// itemID + 1.
    /// </summary>
    public void BuyWeapon(int itemID)
    {
       

        bool GunIsGoldPurchase = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].currency == 2;
        if (GunIsGoldPurchase)
        {
            double GunPrice = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].price;
            // Passes if the list price is covered, or if a discount is set and covered. The charge
            // then uses the discount whenever one is set.
            if (ServerPreference.GetGold() >= GunPrice || (DiscountedPrice!=-1 && ServerPreference.GetGold()>=DiscountedPrice))
            {
                if (DiscountedPrice == -1)
                {
                    // The price is negated and then truncated to int, so 1500.0 becomes
                    // AddGold(-1500).
                    ServerPreference.AddGold((int)-GunPrice);
                }
                else
                {
                    ServerPreference.AddGold(-DiscountedPrice);
                }
                
                Constants.setPlayerCoins(ServerPreference.GetGold());
                ServerPreference.SetIsWeaponPurchased((itemID+1), true);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("GunShop:Gun" + (itemID + 1) + ":Bought");

                if (SoundManager.GetInstance())
                {
                    SoundManager.GetInstance().Play(SoundManager.Sound.SuccessfulPurchase);
                }
                updateAfterBuying(GunIsGoldPurchase);
            }
            else
            {
                // Not enough gold: it marks the in-app view as open, selects gold, and shows the
                // coins offer once the screen reaches position 0.
                MenuScript.isIAPView=true;
                Constants.CashSelected = false;
                IAPScreen.MoveToPostion(0, false,0f,
               () =>
               {
                    if (GunIsGoldPurchase)
                    {
                        IAPScreen.SendMessage("onGetCoins");
                    }
                    else
                    {
                        IAPScreen.SendMessage("onGetCash");
                    }
               });
            }
        }
        else
        {
            // The cash path ignores DiscountedPrice and logs no Bought analytics event.
            double GunPrice = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].price;
            if (ServerPreference.GetCash() >= GunPrice)
            {

                ServerPreference.AddCash((int)-GunPrice);
                Constants.setPlayerCash(ServerPreference.GetCash());
                ServerPreference.SetIsWeaponPurchased((itemID + 1), true);

                if (SoundManager.GetInstance())
                {
                    SoundManager.GetInstance().Play(SoundManager.Sound.SuccessfulPurchase);
                }
                updateAfterBuying(GunIsGoldPurchase);
            }
            else
            {
                MenuScript.isIAPView=true;
                Constants.CashSelected = true;
                IAPScreen.MoveToPostion(0, false,0f,
               () =>
               {
                    if (GunIsGoldPurchase)
                    {
                        IAPScreen.SendMessage("onGetCoins");
                    }
                    else
                    {
                        IAPScreen.SendMessage("onGetCash");
                    }
               });
            }
        }
    }

    /// <summary>
    /// Handles all three InAppHandler purchase events. A normal offer unlocks, stores as purchased,
    /// and selects the gun at index. A maxed offer marks the gun as maxed and maxes its upgrades
    /// instead. Both paths recompute the discount and refresh the shop, and afterwards the special
    /// offer panel slides to position 1.
    /// </summary>
    public void setBoughtGunAfterInApp(int index)//reward IAP code
    {
        if (!SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.isMaxedOffer)
        {
            SingeltonBase<LoadGunData>.Instance.GunDataList[index].isUnlocked = true;
            Constants.setIsGunUnLocked(index, true);
            // Here index is passed to SetIsWeaponPurchased unchanged, while BuyWeapon stores
            // itemID + 1.
            ServerPreference.SetIsWeaponPurchased(index, true);
            PreferenceManager.setSelectedGun(index);

            SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
            // updateAfterBuying unlocks the gun at gunMoveCounter, not at index, and animates the
            // balances.
            updateAfterBuying(false);
        }
        else
        {
            Constants.setIsGunMaxed(index, true);
            PreferenceManager.setSelectedGun(index);
            SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
            updateAfterBuying(false);

            updateGunStatsOnOfferBuy();
        }
        // A LevelWindowManager must exist in the scene when a purchase event arrives.
        FindObjectOfType<LevelWindowManager>().SpecialOfferPanel.MoveToPostion(1, false, 0.1f);



    }

    void updateGunStatsOnOfferBuy()
    {
        SingeltonBase<GunInfoManager>.Instance.maxOutGunUpgrades();
    }
    void updateAfterBuying(bool GunIsGoldPurchase)
    {
        // Swaps Buy for Equip and unlocks the gun at gunMoveCounter, then refreshes balances,
        // plays the purchase sound, and logs :Success to both flow strings.
        ButtonBuyGun.SetActive(false);
        ButtonquipGun.SetActive(true);
        SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].isUnlocked = true;
        Constants.setIsGunUnLocked(gunMoveCounter, true);

        ButtonBuyGun.SetActive(false);
        ButtonquipGun.SetActive(true);

        updateCashCoin();
        PlayGunBuySound();
        Constants.EventFlowString += ":Success";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Success", ":Play");
    }
    public void PlayGunBuySound(){
        Methods.playSound(gunBuySound);
    }

    public void ShowInAppPanel(bool gold)
    {
        MenuScript.isIAPView=true;
        // CashSelected is the opposite of gold. The coins or cash view is requested only after
        // IAPScreen reaches position 0.
        if (gold)
        {
            Constants.CashSelected = false;
        }
        else
        {
            Constants.CashSelected = true;
        }
        IAPScreen.MoveToPostion(0, false,0f,
        () =>
        {
            if (gold)
            {
                IAPScreen.SendMessage("onGetCoins");
            }
            else
            {
                IAPScreen.SendMessage("onGetCash");
            }
        });




    }
    public void updateCashCoin()
    {
        int currentCoin = Constants.getPlayerCoins();
        int currentCash = Constants.getPlayerCash();
        // Negative stored balances are clamped to 0 before the labels animate.
        if (currentCoin < 0)
        {
            Constants.setPlayerCoins(0);
        }
        if (currentCash < 0)
        {
            Constants.setPlayerCash(0);
        }

        // Counts each label from its displayed value to the stored value over 1 second; a label
        // showing 120 with 80 coins stored counts down to 80.
        Constants.AnimateText(this,txtPlayerCoins, Convert.ToInt32(txtPlayerCoins.text), Constants.getPlayerCoins(), 1f, true);
        Constants.AnimateText(this,txtPlayerCash, Convert.ToInt32(txtPlayerCash.text), Constants.getPlayerCash(), 1f, true);
    }

}
