/*
 * Drives the store screen. After a short delay at start it registers itself with MainMenuManager,
 * fills price labels and sets gun prices. Its button handlers switch between the coins and cash
 * panels, start purchases through InAppHandler and play Tapdaq rewarded videos that grant
 * power-ups. A shared canClick flag blocks repeated presses and is restored either by SetCanClick
 * after ClickWait or by disableAdNotAvailableText. Tab handlers add a tag to
 * Constants.EventFlowString and report it, while reward and offer handlers log design events built
 * from the mission number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using Tapdaq;

public class IAPScreenManager : MonoBehaviour
{
    /// <summary>
    /// Pairs a store product id with the label object that getLocalPrices writes that product's
    /// price into; the object must carry a Text component.
    /// </summary>
    [System.Serializable]
    public class InappProduct
    {
        public string productId;
        public GameObject priceText;
    }

    public AnimateTweenUsingPositionArray CoinsPanel;
    public AnimateTweenUsingPositionArray CashPanel;

    public AnimateTweenUsingPositionArray CoinsButton;
    public AnimateTweenUsingPositionArray CashButton;
    public AnimateTweenUsingPositionArray IAPScreen;

    public GameObject FreePiercersButton;
    public GameObject AdNotAvailableText;

    public GameObject CashSelected, CoinsSelected;

    private int Scene = 0;
    MainMenuManager MenuScript;

    public InappProduct[] inAppPrices;

    /// <summary>
    /// Debounce flag shared by the tab buttons and the rewarded-video button. A press clears it,
    /// and either SetCanClick after ClickWait (1 second) or disableAdNotAvailableText (after 1.5
    /// seconds) sets it back.
    /// </summary>
    bool canClick = true;
    float ClickWait = 1.0f;
    /// <summary>
    /// Makes only the first press without a ready rewarded ad start a load; after that, reloads
    /// come from the reward callbacks.
    /// </summary>
    bool isRewardedVideoPressedFirstTime = true;


    IEnumerator Start()
    {
        // Free piercers are offered only when the piercing tutorial is unfinished, that level has
        // been failed at least once, and the selected mission is the tutorial's mission. The null
        // check lets scenes without the button skip this step.
        if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughPiercingTutorial() && Sniper3DTutorialPreferenceManager.GetHasFailedPiercingLevelOnce() && Constants.Selected_Level==Sniper3DGameplayTutorialManager.PiercingTutorialNum)
        {
            if(FreePiercersButton)
			FreePiercersButton.SetActive(true);
        }
        // MenuScript stays null until this wait ends, so handlers that use it, such as onGetCoins
        // or onBACK, would throw if pressed within the first 0.2 seconds.
        yield return new WaitForSeconds(0.2f);
        MenuScript = MainMenuManager.Instance;
        MenuScript.IAPScreen = this.GetComponent<AnimateTweenUsingPositionArray>();
        getLocalPrices();
        // FindObjectOfType must find a LoadGunData in the scene, or this call throws.
        GameObject.FindObjectOfType<LoadGunData>().setGunPrice();
    }


    public void onGetCoins()
    {
        // A press is ignored while the one-second lockout from an earlier press is running; the
        // coroutine started next ends the lockout.
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            MenuScript.OnIAPGetCoins();
            CoinsSelected.SetActive(true);
            CashSelected.SetActive(false);
            // Adds to the running event-flow string and reports it, then passes ":AddGold" and
            // ":Play" to AppendIfContainsAndLog, which gets the second flow string by reference.
            Constants.EventFlowString += ":AddGold";
            Constants.ReportEventFlowString();
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
        }
    }

    public void onGetCoins(bool noLogs)
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            MenuScript.OnIAPGetCoins();
            CoinsSelected.SetActive(true);
            CashSelected.SetActive(false);
            if (noLogs)
                return;
            Constants.EventFlowString += ":AddGold";
            Constants.ReportEventFlowString();
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
        }
    }


    public void onGetCash()
    {
        if (canClick)
        {
            canClick = false;
            StartCoroutine(SetCanClick());
            MenuScript.OnIAPGetCash();
            CoinsSelected.SetActive(false);
            CashSelected.SetActive(true);
            Constants.EventFlowString += ":AddCash";
            Constants.ReportEventFlowString();
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
        }
    }

    /// <summary>
    /// Opens the store straight onto the coins tab. The cash panel and both tab buttons move to
    /// array index 1 with a 0 argument, then the IAP screen and coins panel move to index 0 with
    /// 0.2f. Unlike onGetCoins, this has no canClick lockout.
    /// </summary>
    public void onDirectCoins()
    {
        Scene = 2;
        MenuScript.isIAPView = true;
        CashPanel.MoveToPostion(1, false, 0);
        CoinsButton.MoveToPostion(1, false, 0);
        CashButton.MoveToPostion(1, false, 0);
        IAPScreen.MoveToPostion(0, false, 0.2f);
        CoinsPanel.MoveToPostion(0, false, 0.2f);
        Constants.EventFlowString += ":AddGold";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
    }

    /// <summary>
    /// Makes the same panel moves as onDirectCoins but leaves both event-flow strings unchanged.
    /// </summary>
    public void onDirectCoins(bool nolog)
    {
        Scene = 2;
        MenuScript.isIAPView = true;
        CashPanel.MoveToPostion(1, false, 0);
        CoinsButton.MoveToPostion(1, false, 0);
        CashButton.MoveToPostion(1, false, 0);
        IAPScreen.MoveToPostion(0, false, 0.2f);
        CoinsPanel.MoveToPostion(0, false, 0.2f);
    }


    /// <summary>
    /// Mirrors onDirectCoins for cash: the coins panel is moved away and the cash panel brought in.
    /// </summary>
    public void onDirectCash()
    {
        Scene = 2;
        MenuScript.isIAPView = true;
        CoinsPanel.MoveToPostion(1, false, 0);
        CoinsButton.MoveToPostion(1, false, 0);
        CashButton.MoveToPostion(1, false, 0);
        IAPScreen.MoveToPostion(0, false, 0.2f);
        CashPanel.MoveToPostion(0, false, 0.2f);
        Constants.EventFlowString += ":AddCash";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
    }

    public void onBACK()
    {
        MenuScript.OnBackButtonPressed();
    }

    // Nav: New In-app purchases
    public void OnRewardedVideoButton(int id)
    {
        if (canClick)
        {

            // When no rewarded ad is ready, only the first press requests one, but every press
            // shows the not-available text and locks clicks for 1.5 seconds.
            if (!TapdaqManager.IsRewardedAdLoaded)
            {
                if(isRewardedVideoPressedFirstTime)
                {
					TapdaqManager.Instance.LoadAd(AdTypes.Rewarded);
                    isRewardedVideoPressedFirstTime = false;
                }

                canClick = false;
                AdNotAvailableText.SetActive(true);
				// The text is reset to y = 30 before the tween, so each press animates from 30 to
				// 130 over 1.5 seconds rather than starting higher each time.
				AdNotAvailableText.transform.localPosition = new Vector3(AdNotAvailableText.transform.localPosition.x, 30, AdNotAvailableText.transform.localPosition.z);
                LeanTween.moveLocalY(AdNotAvailableText, AdNotAvailableText.transform.localPosition.y + 100f, 1.5f);
                // Timed to match the tween, this hides the text and restores canClick.
                Invoke("disableAdNotAvailableText", 1.5f);
                return;
            }
            else
            {
                // With an ad ready, id picks the reward callback: 1 piercer, 2 spotter, 3 slow
                // motion, 4 stabilizer. Any other id does nothing, and this branch leaves canClick
                // set.
                switch (id)
                {
				case 1:
					TapdaqManager.Instance.ShowRewardedVideo(new RewardUserDelegate(UnlockRewardedPiercer));
                        break;
				case 2:
					TapdaqManager.Instance.ShowRewardedVideo(new RewardUserDelegate(UnlockRewardedSpotter));

                        break;
				case 3:
					TapdaqManager.Instance.ShowRewardedVideo(new RewardUserDelegate(UnlockRewardedSlomo));

                        break;
				case 4:
					TapdaqManager.Instance.ShowRewardedVideo(new RewardUserDelegate(UnlockRewardedStabilizer));
              
                        break;

                    default: break;
                }

            }
        }
    }

	/// <summary>
	/// Adds one armor piercer before turning piercing on and refreshing the HUD counters, so the
	/// HUD shows the new count. It then moves this screen to index 1 and resumes play.
	/// </summary>
	public void GiveFreePiercers()
	{
		InventoryManager.Instance.ArmorPiercingCount++;
		TutorialActivator.Instance.ActivateTutorialOnFreePiercerPressed();
		GameManager.Instance.onArmorPiercing();
		GameManager.Instance.hudScript.setAbilitesCounter();
		this.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion(1, false, 0);
		Methods.resumeGame ();
	}
    void disableAdNotAvailableText()
    {
        canClick = true;
        AdNotAvailableText.SetActive(false);
    }

    //Nav: Rewarding User
	void UnlockRewardedPiercer(TDVideoReward reward = null)
	{

		// Rewarded-video callback; its reward argument is not read. It adds 5 piercers, refreshes
		// the HUD and requests the next rewarded ad, which is the only reload after the first
		// press in OnRewardedVideoButton. It then logs: on mission 7 the event is
		// "Mission7:Piercer:RewardedVideo:Offer:Clicked".
		InventoryManager.Instance.ArmorPiercingCount += 5;
		GameManager.Instance.hudScript.setPiercerCount ();
		TapdaqManager.Instance.LoadAd(AdTypes.Rewarded);

		// The string is built by concatenation before string.Format sees it, and with no
		// placeholders it comes back unchanged.
		GAManager.Instance.LogDesignEvent(string.Format("Mission"+Constants.Selected_Level+ ":Piercer:RewardedVideo:Offer:Clicked"));

	}
	void UnlockRewardedSpotter(TDVideoReward reward = null)
	{


		// Same pattern as the piercer reward: plus 5 spotters, HUD refresh, next rewarded load,
		// then a design event.
		InventoryManager.Instance.EnemySpotterCount += 5;
		GameManager.Instance.hudScript.setSpotterCount ();
		TapdaqManager.Instance.LoadAd(AdTypes.Rewarded);
		GAManager.Instance.LogDesignEvent(string.Format("Mission"+Constants.Selected_Level+":Spotter:RewardedVideo:Offer:Clicked"));

	}
	void UnlockRewardedSlomo(TDVideoReward reward = null)
	{
		// Plus 5 slow-motion uses, following the same order as the other rewards.
		InventoryManager.Instance.SlowMoCount += 5;
		GameManager.Instance.hudScript.setSlomoCount ();
		TapdaqManager.Instance.LoadAd(AdTypes.Rewarded);
		GAManager.Instance.LogDesignEvent(string.Format("Mission"+Constants.Selected_Level+":Slomo:RewardedVideo:Offer:Clicked"));

	}
	void UnlockRewardedStabilizer(TDVideoReward reward = null)
	{
		// Plus 5 stabilizers, following the same order as the other rewards.
		InventoryManager.Instance.StabalizerCount += 5;
		GameManager.Instance.hudScript.setStablizerCount ();
		TapdaqManager.Instance.LoadAd(AdTypes.Rewarded);
		GAManager.Instance.LogDesignEvent(string.Format("Mission"+Constants.Selected_Level+":Stabilizer:RewardedVideo:Offer:Clicked"));

	}



    /// <summary>
    /// Each offer handler passes the button's id straight to InAppHandler; only the power-up offers
    /// below also log a design event.
    /// </summary>
    public void GunBuyOfferSelected(int id)
    {
        InAppHandler.Purchase_GunDiscounted(id);
    }
    public void GunMaxedOfferSelected(int id)
    {
        InAppHandler.Purchase_MaxedGun(id);
    }
    public void GoldOfferSelected(int id)
    {
        InAppHandler.Purchase_Gold(id);
    }
    public void CashOfferSelected(int id)
    {
        InAppHandler.Purchase_Cash(id);
    }
    public void SpotterOfferSelected(int id)
    {
        InAppHandler.Purchase_Spotter(id);
        // For example, id 2 on mission 5 logs "Mission5:AutoSpotter:Offer:2:Clicked".
        GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":AutoSpotter:Offer:" + id + ":Clicked");
    }
    public void StabilizerOfferSelected(int id)
    {
        InAppHandler.Purchase_Stabilizer(id);
        GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Stabalizer:Offer:" + id + ":Clicked");

    }
    public void SloMoOfferSelected(int id)
    {
        InAppHandler.Purchase_SloMo(id);
        GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":SloMo:Offer:" + id + ":Clicked");

    }
    public void PiercerOfferSelected(int id)
    {
        InAppHandler.Purchase_Piercer(id);
        GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":ArmorPiercer:Offer:" + id + ":Clicked");

    }


    void removeAdsSelected()
    {
        InAppHandler.Purchase_AdRemoval();
        // Keyed by PreferenceManager.getLevelNumber() rather than Constants.Selected_Level, so the
        // event reads "Level<n>:Store:RemoveAds".
        GAManager.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:RemoveAds");


    }



    public void getLocalPrices()
    {
        // When no prices are available, every label keeps its text. Otherwise only products whose
        // id is a key in InApp_PriceList are updated, and the rest keep their current text.
        if (Constants.InApp_PriceList.Count > 0)
        {
            for (int i = 0; i < inAppPrices.Length; i++)
            {
                if (Constants.InApp_PriceList.ContainsKey(inAppPrices[i].productId))
                {
                    inAppPrices[i].priceText.GetComponent<Text>().text = Constants.InApp_PriceList[inAppPrices[i].productId];
                }

            }

        }
    }

    /// <summary>
    /// Ends the lockout started by a tab press once ClickWait seconds have passed.
    /// </summary>
    IEnumerator SetCanClick()
    {
        yield return new WaitForSeconds(ClickWait);
        canClick = true;
    }
}
