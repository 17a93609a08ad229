/*
 * Offers a discounted weapon with a one-hour deadline and an on-screen countdown. StartInit fills
 * the offer from Constants.discountedWeaponInfo, shows it or a follow-up dialogue, and stores the
 * deadline in PreferenceManager. Whenever a future deadline is stored, a promo button counts down
 * in mm:ss until it expires. The show, hide and confirm methods move the offer and its
 * close-confirmation dialogue, block or release menu input, and append steps to
 * Constants.EventFlowString before reporting it. Buying hands off to the store screen, or to a
 * server purchase in the older path.
 */
using System.Collections;
using UnityEngine;

public class PromoScreenScript : MonoBehaviour {
    public const int PROMO_DURATION_HOURS = 1;
    public AnimateTweenUsingPositionArray self, confirmDialogue, promo2Dialouge;
    public MainMenu mainmenu;
    public NewStoreScript store;
    public TextMesh orignalCost;
    public TextMesh newCost;
    public TextMesh name;
    public TextMesh clip;
    public TextMesh stablitiy;
    public TextMesh damage;
    public TextMesh zoom;
    public GameObject ModelGun;
    public GameObject promoButton, label;

    /// <summary>
    /// Seconds left until the stored deadline; this starting value is replaced from the stored
    /// deadline before any countdown runs.
    /// </summary>
    private int promoTimer = 12 * 60 * 60;
    
   
    // Use this for initialization
    IEnumerator Start () {
        yield return new WaitForFixedUpdate();
	}

    void StartInit()
    {

        // Does nothing without discount info or once the gun is unlocked.
        if (Constants.discountedWeaponInfo == null)
            return;
        if(Constants.getIsGunUnLocked((int)Constants.discountedWeaponInfo.id))
        {
            return;
        }
        if(Constants.hasPlayedWithPromo && Constants.shouldShowPromoWeapon)
        {
            // Both flags are cleared before showing, so the offer appears once per time they are
            // set. Stats use id - 1 as the index.
            Constants.hasPlayedWithPromo = false;
            Constants.shouldShowPromoWeapon = false;
            orignalCost.text = Constants.discountedWeaponInfo.buyingAmount.ToString();
            newCost.text = Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
            name.text = Constants.discountedWeaponInfo.name;
            UpdateGunsStats((int)Constants.discountedWeaponInfo.id-1);
            Constants.shoulShowSuggestionScreen = false;
            mainmenu.SetIgnoreInput(true);
            // After two showings the follow-up dialogue appears instead. The countdown resumes
            // only if a deadline was stored earlier; MinValue means none was.
            if (PreferenceManager.getIsPromoShownTwice())
            {
                mainmenu.SetIgnoreInput(true);
                Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":BuyDialogue", "FreeDialogue");
                promo2Dialouge.MoveToPostion(0);
                if (PreferenceManager.getPromoTimer() == System.DateTime.MinValue)
                    return;
                // For example, a deadline of 10:30 checked at 10:00 gives 1800; a deadline in the
                // past gives a negative value and no button.
                promoTimer = (int)(PreferenceManager.getPromoTimer() - System.DateTime.Now).TotalSeconds;
                if (promoTimer > 0)
                {
                    promoButton.SetActive(true);
                    label.SetActive(true);
                    StartCoroutine("timer");
                }
                return;
            }
            Show();
            // On the first showing the deadline is one hour from now, so the check below finds
            // about 3600 seconds and starts the countdown at once.
            System.DateTime t = System.DateTime.Now.AddHours(PROMO_DURATION_HOURS);
            PreferenceManager.setPromoTimer(t);
        }
        if (PreferenceManager.getPromoTimer() == System.DateTime.MinValue)
            return;
        promoTimer = (int)(PreferenceManager.getPromoTimer() - System.DateTime.Now).TotalSeconds;
        if (promoTimer > 0)
        {
            promoButton.SetActive(true);
            label.SetActive(true);
            // Started by name so the purchase handler can stop it with the same name.
            StartCoroutine("timer");
        }
        Sniper3DLevelManager level = FindObjectOfType<Sniper3DLevelManager>();
        level.AvoidLockedLevelShow();    
        level.ScrollToCurrent();
    }
	
    IEnumerator timer()
    {
        while(true)
        {
            // Ticks once per second. For example, 3600 becomes 3599, which is 59 minutes and 59
            // seconds and shows as 59:59. At zero or below it hides the button and label and ends.
            yield return new WaitForSeconds(1);
            promoTimer -= 1;
            int secs = promoTimer;
            var hours = secs / 3600;
            secs = secs % 3600;
            var min = secs / 60;
            var sec = secs % 60;
            promoButton.GetComponentInChildren<TextMesh>().text = min.ToString("D2") + ":" + sec.ToString("D2");
            if(promoTimer <= 0)
            {
                promoButton.SetActive(false);
                label.SetActive(false);
                break;
            }
        }
    }

    /// <summary>
    /// Reopens the offer from the countdown button. It refreshes texts and stats, puts the
    /// confirmation dialogue away without logging, then shows the offer.
    /// </summary>
    public void PromoButtonPressed()
    {
        orignalCost.text = Constants.discountedWeaponInfo.buyingAmount.ToString();
        newCost.text = Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
        name.text = Constants.discountedWeaponInfo.name;
        UpdateGunsStats((int)Constants.discountedWeaponInfo.id-1);
        ConfirmDontHide(true);
        Show();
    }
    /// <summary>
    /// Judging by how these calls pair up, position 0 shows a panel and 1 dismisses it. If the flow
    /// string already holds FreeDialogue, the promo step is appended; otherwise the string
    /// restarts, so a discounted price of 50 gives Promo:GoldGun50.
    /// </summary>
    public void Show()
    {
        mainmenu.SetIgnoreInput(true);
        if (Constants.EventFlowString.Contains("FreeDialogue"))
        {
            Constants.EventFlowString = Constants.EventFlowString + ":Promo:GoldGun" + Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
        }
        else
        {
            Constants.EventFlowString = "Promo:GoldGun" + Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
        }
        Constants.ReportEventFlowString();
        self.MoveToPostion(0);
    }
    /// <summary>
    /// The close button hides the 3D gun model and brings up the confirmation dialogue rather than
    /// closing right away.
    /// </summary>
    public void Hide()
    {
        ModelGun.SetActive(false);
        confirmDialogue.MoveToPostion(0);
        Constants.EventFlowString += ":Close";
        Constants.ReportEventFlowString();
    }
    /// <summary>
    /// A confirmed close dismisses the offer, records it as shown and releases menu input. The bool
    /// overload does the same without logging.
    /// </summary>
    public void ConfirmHide()
    {
        self.MoveToPostion(1);
        PreferenceManager.setIsPromoShown();
        Constants.EventFlowString += ":ConfirmClose";
        Constants.ReportEventFlowString();
        mainmenu.SetIgnoreInput(false);
    }
    public void ConfirmHide(bool fromPurchase)
    {
        self.MoveToPostion(1);
        PreferenceManager.setIsPromoShown();
        mainmenu.SetIgnoreInput(false);
    }
    /// <summary>
    /// A cancelled close dismisses the confirmation; the gun model returns only when that move
    /// completes, through the callback.
    /// </summary>
    public void ConfirmDontHide()
    {
        Constants.EventFlowString += ":CancelClose";
        Constants.ReportEventFlowString();
        confirmDialogue.MoveToPostion(1, false, 0, ()=> {
            ModelGun.SetActive(true);
        });
    }

    public void ConfirmDontHide(bool noLog)
    {

        confirmDialogue.MoveToPostion(1, false, 0, () => {
            ModelGun.SetActive(true);
        });
    }

    /// <summary>
    /// Slides the menu parts into the store layout, opens the store on the gun at index id - 1, and
    /// closes the offer without logging.
    /// </summary>
    void OnBuyPressed()
    {
        mainmenu.BackButton.MoveToPostion(0, false, 1);
        mainmenu.BG.MoveToPostion(0, false, 0.25f);
        mainmenu.MainMenuBottomBar.MoveToPostion(1, false, 0);
        store.OnMachineGun((int)Constants.discountedWeaponInfo.id-1);
        ConfirmHide(true);
    }

   

	/// <summary>
	/// Sends a server purchase for the weapon id with quantity 1. On success it unlocks the gun in
	/// the loaded list and in Constants, deducts the discounted price, swaps the buy button for
	/// equip, and hides and stops the countdown. A cash or gold shortfall routes to in-app offers.
	/// Any other code shows the error, with a retry that opens the store. The connecting screen is
	/// hidden for every response.
	/// </summary>
	public void OnBuyPressed_Old()
    {
       
        Constants.EventFlowString += ":Buy";
        Constants.ReportEventFlowString();
        int gunMoveCounter = (int)Constants.discountedWeaponInfo.id - 1;
        ServerCallHandler.BuyWeapon(this, gunMoveCounter + 1, 1, (code,msg, itemID) => {

            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter + 1].isUnlocked = true;
                    Constants.setIsGunUnLocked(gunMoveCounter + 1, true);
                    Constants.decrementPlayerCoins((int)Constants.discountedWeaponInfo.discountedbuyingAmount);
                    mainmenu.reloadCash();
                    store.PlayGunBuySound();
                    ConfirmHide(true);
                    promoButton.SetActive(false);
                    label.SetActive(false);
                    store.ButtonBuyGun.SetActive(false);
                    store.ButtonquipGun.SetActive(true);
                    StopCoroutine("timer");
                    Constants.EventFlowString += ":Success";
                    Constants.ReportEventFlowString();
                    break;
                case ServerConstants.ResponceStatusCodes.StoreNotEnoughCash:
                    ShowInapp(() => {
                        mainmenu.isIAPView = true;
                        Constants.CashSelected = true;

                        store.IAPScreen.MoveToPostion(0,false,0,()=> {
                            store.IAPScreen.SendMessage("onGetCash");
						});

                        OnBuyPressed();
                    });
                    break;
                case ServerConstants.ResponceStatusCodes.StoreNotEnoughGold:
                    ShowInapp(() => {
                        mainmenu.isIAPView = true;
                        Constants.CashSelected = false;
                        store.IAPScreen.MoveToPostion(0,false,0,() =>{
                            store.IAPScreen.SendMessage("onGetCoins");
						});
                        OnBuyPressed();
                    });
                    break;
                default:
                    mainmenu.errorScreen.ShowErrorScreen(msg, () => {
                        OnBuyPressed();
                    });
                    break;
            }

            mainmenu.HideConnectingScreen();
            

        });
        
        mainmenu.ShowConnectingScreen("Purchasing");
	}

   
    
    /// <summary>
    /// Fills the four stat texts for the gun at this zero-based index; stability gets a percent
    /// sign, so 40 shows as 40%.
    /// </summary>
    void UpdateGunsStats(int index)
    {
        stablitiy.text = PreferenceManager.getAirGunStability(index) + "%";
        zoom.text = PreferenceManager.getAirGunZoom(index).ToString();
        damage.text = PreferenceManager.getAirGunDamage(index).ToString();
        clip.text = PreferenceManager.getAirGunCapacity(index).ToString();
    }

    /// <summary>
    /// Currency 2 selects the gold offers and sets CashSelected to false; any other value selects
    /// the cash offers. Every offer index whose quantity plus the current balance covers the price
    /// is sent to the IAP screen. For example, a price of 100 with 30 coins and offers of 50 and
    /// 100 sends only index 1. openInapp runs when InAppHandler.InAppCanceled fires.
    /// </summary>
    void ShowInapp(System.Action openInapp)
    {
        var list = SingeltonBase<LoadGunData>.Instance.GunDataList;
        int gunMoveCounter = (int)Constants.discountedWeaponInfo.id - 1;
        int price = (int)list[gunMoveCounter].price;
        var cash = list[gunMoveCounter].currency == 2;
        if (cash)
        {
            Constants.CashSelected = false;
            for (int i = 0; i < InAppHandler.GoldQuantities.Length; i++)
            {
                if (Constants.getPlayerCoins() + InAppHandler.GoldQuantities[i] >= price)
                    store.IAPScreen.SendMessage("GoldOfferSelected", i);
            }
            
        }
        else
        {
            Constants.CashSelected = true;
            for (int i = 0; i < InAppHandler.CashQuantities.Length; i++)
            {
                if (Constants.getPlayerCash() + InAppHandler.CashQuantities[i] >= price)
                    store.IAPScreen.SendMessage("CashOfferSelected", i);
            }
        }
        InAppHandler.InAppCanceled += () => { openInapp(); };
    }

    void CheckoutButtonPressed()
    {
        promo2Dialouge.MoveToPostion(1);
        Show();
    }
}
