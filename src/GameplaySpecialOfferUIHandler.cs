/*
 * Drives the in-game special-offer popup for a discounted gun, and the "try gun" screen. It reads
 * the current offer from SmartDiscountManager.RunningOfferObject and the gun's stats and prices
 * from LoadGunData.GunDataList, indexed by the offer's GunId. UpdateSpecialOfferUI must run before
 * the buy buttons are used, because it stores the offer in discountedGunData, which onBuyPressed
 * and onBuyGunInAppPressed read. A gold purchase goes through OnBuyGun and a server request.
 * Otherwise an in-app purchase is started, and setBoughtGunAfterInApp finishes it when
 * InAppHandler raises GunPurchasedDiscounted. Most actions log an analytics design event whose
 * prefix depends on whether the selected level type is Boss, Endless or Missions.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameplaySpecialOfferUIHandler : MonoBehaviour
{
	
	public AnimateTweenUsingPositionArray panel;
	public AnimateTweenUsingPositionArray TryGunScreen;
	public LevelWinFail winFailScript;
	public Text GunName;
	public Text DiscountPercentage;
	public Text OriginalPrice;
	public Text discountedPrice;
	public Text discountedPriceTitle;
	public Text descriptionText;
	public Text Timer;
	public GameObject GunParent;
	public GameObject[] GunsModels;
	/// <summary>
	/// Passed as the second argument to Constants.ResolveTextSize for every description string
	/// built in UpdateSpecialOfferUI.
	/// </summary>
	int CharacterPerLine = 50;
	public Image 	DamageBar, RangeBar, StabilityBar, ZoomBar, ClipSizeBar;
	public Text		DamageText, RangeText, StabilityText, ZoomText, ClipSizeText;
	public Text		MaximumDamageText, MaximumRangeText, MaximumStabilityText, MaximumZoomText, MaximumClipSizeText;
	public Text		TryGunName;
	public GameObject[] tryGunModels;
	/// <summary>
	/// Found once in Start and used only by setBoughtGunAfterInApp, so that handler relies on Start
	/// having run first.
	/// </summary>
	SmartDiscountManager discountManager;
	/// <summary>
	/// Filled by UpdateSpecialOfferUI; both buy handlers read this field rather than the live
	/// RunningOfferObject.
	/// </summary>
	SmartDiscountManager.DiscountedGunData discountedGunData;
	/// <summary>
	/// Recomputed every frame in Update from the manager's remaining offer time.
	/// </summary>
	TimeSpan ts;
	// Use this for initialization
	void Start ()
	{
		// Stats are filled here once, from whatever offer is running at start;
		// UpdateSpecialOfferUI does not refresh them.
		discountManager = FindObjectOfType<SmartDiscountManager>();

		setSpecialOfferGunStats();
		// Only on boss level 1, and only while the flag is still 0, is ShouldShowTryGunScreen
		// raised to 1; any other value is left alone.
		if((SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
				&& (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel == 1)
				&& (SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen == 0))
			{
				SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen = 1;
			}
	}
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the pair balanced, so re-enabling the
	/// object does not add a second handler and a disabled popup gets no purchase callbacks.
	/// </summary>
	void OnEnable()
	{
		InAppHandler.GunPurchasedDiscounted+=setBoughtGunAfterInApp;
	}

	void OnDisable()
	{
		InAppHandler.GunPurchasedDiscounted-=setBoughtGunAfterInApp;
	}

	// Update is called once per frame
	void Update ()
	{
		// Each field is padded to at least two digits, so 1 day 2 h 3 min 4 s shows as
		// "01:02:03:04"; 100 or more days shows three digits.
		ts = SingeltonBase<SmartDiscountManager>.Instance.RemainingOfferTime ();
		Timer.text = string.Format ("{0:00}:{1:00}:{2:00}:{3:00}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
	}

	/// <summary>
	/// Shows the offer popup. The discount is recalculated before the multiplayer check, so that
	/// step still runs in multiplayer even though nothing is shown there.
	/// </summary>
	public void UpdateSpecialOfferUI ()
	{
		SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
		if(Constants.isMultiplayerMode) return;
		// Level types other than Boss, Endless and Missions log no show event, but the popup still
		// opens.
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:Show");
		}
		panel.gameObject.SetActive (true);
		// When the game is over, the panel gets 4 as its third argument, otherwise 8. The sound is
		// scheduled with Invoke after the same number of seconds, so the two stay in step.
		if (Constants.isGameOver)
        {
            panel.MoveToPostion(0, false, 4);
            Invoke("playSpecialOfferPanelInAnimSound", 4);
        }
        else
        {
            panel.MoveToPostion(0, false, 8);
            Invoke("playSpecialOfferPanelInAnimSound", 8);
        }
		// The offer is cached here for the buy handlers; later changes to RunningOfferObject do
		// not reach them until this method runs again.
		discountedGunData = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject;
		GunName.text = discountedGunData.GunName;
		// Only the model at gunModelIndex is activated; onNoThanxPressed and onBuyPressed
		// deactivate every model in GunsModels.
		GunsModels [discountedGunData.gunModelIndex].gameObject.SetActive (true);
		// A maxed offer has a single price, MaxedGunInAppPrice, so the original price is hidden.
		// Otherwise the original and discounted in-app prices are shown side by side.
		if (SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.isMaxedOffer)
        {
            OriginalPrice.gameObject.SetActive (false);
            discountedPrice.text = SingeltonBase<LoadGunData>.Instance.GunDataList [discountedGunData.GunId].MaxedGunInAppPrice.ToString ();
        }
        else
        {
            OriginalPrice.gameObject.SetActive (true);
            OriginalPrice.text = SingeltonBase<LoadGunData>.Instance.GunDataList [discountedGunData.GunId].InAppOriginalPrice.ToString ();
            discountedPrice.text = SingeltonBase<LoadGunData>.Instance.GunDataList [discountedGunData.GunId].InAppDiscountedPrice.ToString ();
        }
		DiscountPercentage.text = "50 %";
		discountedPriceTitle.text = "50 % OFF";
		// Boss levels choose between two texts by Constants.isGameOver; every other level type
		// uses the offer's own DiscountPercentage in its text.
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			if (!Constants.isGameOver)
				descriptionText.text = Constants.ResolveTextSize ("I recommend " + discountedGunData.GunName + " for your mission. It will be harder to kill off the boss with your current gun", CharacterPerLine);
			else
				descriptionText.text = Constants.ResolveTextSize ("I warned you earlier that it will be hard. Try this gun for more damage", CharacterPerLine);
		} else {
			descriptionText.text = Constants.ResolveTextSize ("You secured " + discountedGunData.GunName + " for a " + discountedGunData.DiscountPercentage + "% Gold Discount", CharacterPerLine);
		}
			
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it means also changing the strings in
    /// UpdateSpecialOfferUI. It does nothing when SoundManager.GetInstance() returns a falsy value.
    /// </summary>
    private void playSpecialOfferPanelInAnimSound()
    {
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.SPECIAL_OFFER_SOUND);
        }
    }
	/// <summary>
	/// Dismisses the popup by moving the panel to position 1, logs a Closed event for the level
	/// type, and hides every offer model.
	/// </summary>
	public void onNoThanxPressed ()
	{
		panel.MoveToPostion (1, false, 0);
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:Closed");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:Closed");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:Closed");
		}
		for (int i = 0; i<GunsModels.Length; i++) {
			GunsModels [i].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Hands off to the IAPScreenManager found in the scene, passing GunId minus one, and picks the
	/// maxed or normal offer call from the cached offer.
	/// </summary>
	public void onBuyGunInAppPressed ()
	{
		if (discountedGunData.isMaxedOffer)
			FindObjectOfType<IAPScreenManager>().GunMaxedOfferSelected(discountedGunData.GunId-1);
		else
			FindObjectOfType<IAPScreenManager>().GunBuyOfferSelected(discountedGunData.GunId-1);
	}
	/// <summary>
	/// Event handler for InAppHandler.GunPurchasedDiscounted. It marks the gun at index unlocked in
	/// both the loaded gun data and Constants, selects it, switches the player's gun to it,
	/// recalculates the discount and closes the panel.
	/// </summary>
	void setBoughtGunAfterInApp(int index)
	{
		SingeltonBase<LoadGunData>.Instance.GunDataList[index].isUnlocked=true;
		Constants.setIsGunUnLocked(index, true);
		PreferenceManager.setSelectedGun(index);
		GameManager.Instance.InputController.GetComponent<GunHanddle> ().SwitchGun (index);
		discountManager.CalculateDiscountForCurrentGun();
		panel.MoveToPostion (1, false, 0);
	}

	/// <summary>
	/// Two paths are chosen by whether the player's coins cover the cached DiscountedPrice. With
	/// enough coins the gun is bought in game and a new offer period begins; otherwise an in-app
	/// gold purchase is started with the offer's inappString. Either way the models are hidden and
	/// the panel closes.
	/// </summary>
	public void onBuyPressed ()
	{
		if (Constants.getPlayerCoins () >= discountedGunData.DiscountedPrice) {
			// LastIAPClaimed is incremented on the coin path only, before the purchase request is
			// sent.
			SingeltonBase<SmartDiscountManager>.Instance.LastIAPClaimed++;

			OnBuyGun ();
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Ended");
			// The Started event below reads RunningOfferObject after this recalculation, so it
			// reports whichever offer that call leaves running, not necessarily the one just
			// ended.
			SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun ();
			// The new end time is now plus OfferDays; for example, OfferDays 3 ends the next offer
			// three days from this press.
			SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = DateTime.Now;
			SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime.AddDays (SingeltonBase<SmartDiscountManager>.Instance.OfferDays);
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Started");
			if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:GunPurchased");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:GunPurchased");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:GunPurchased");
			}
		} else {
			// In App Purchase
			if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:IAPCalled");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:IAPCalled");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:IAPCalled");
			}
			InAppHandler.Purchase_Gold (discountedGunData.inappString);
		}
		for (int i = 0; i<GunsModels.Length; i++) {
			GunsModels [i].gameObject.SetActive (false);
		}
		panel.MoveToPostion (1, false, 0);
	}


	/// <summary>
	/// Appends ":Buy" to the event flow strings and reports them, then sends a server purchase only
	/// for guns whose purchase price type in STATCONSTANTS is 2 and whose discounted price the
	/// player's coins cover. For other guns, nothing more happens here.
	/// </summary>
	public void OnBuyGun ()
	{
		Constants.EventFlowString+=":Buy";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,":Buy", ":Play");
		bool GunIsGoldPurchase=(STATCONSTANTS.gunPurchasePriceType[SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId]==2);

		bool buyFromPlay=false;

		if(GunIsGoldPurchase)
			buyFromPlay=(Constants.getPlayerCoins () >= SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.DiscountedPrice);
		if(buyFromPlay) 
		{ 
			// The offer is held in a local before the request, so the callback does not read
			// RunningOfferObject, which onBuyPressed recalculates right after this method returns.
			SmartDiscountManager.DiscountedGunData offer = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject;
			// The server receives GunId plus one. The callback runs later, so nothing is unlocked
			// and no coins are taken until it reports success.
			ServerCallHandler.BuyWeaponFromGameplay(this,SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId + 1, (code, msg, itemID) => {
				// On any non-success status the callback returns early, leaving the gun locked,
				// the coins untouched and ":Success" unlogged.
				if(code != ServerConstants.ResponceStatusCodes.Success){
					return;
				}
				Constants.setIsGunUnLocked(offer.GunId,true);
				if(GunIsGoldPurchase)
					Constants.decrementPlayerCoins(offer.DiscountedPrice);
				Constants.EventFlowString+=":Success";
				Constants.ReportEventFlowString();
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,":Success",":Play");
			});
		}
	}
	/// <summary>
	/// Fills the try-gun screen from the running offer, using tryGunModels, a separate array from
	/// GunsModels. It moves TryGunScreen to position 0 with 2 as the third argument and logs a
	/// TryItNow Show event.
	/// </summary>
	public void ShowTryGunOffer ()
	{
		TryGunName.text = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunName;
		tryGunModels[SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex].SetActive (true);
		TryGunScreen.MoveToPostion (0, false, 2);
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":TryItNow:Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":TryItNow:Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":TryItNow:Show");
		}
	}

	public void onTryPressed ()
	{
		// The flag is set before RestartMission is called, so it already reads 1 when the restart
		// runs.
		SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive = 1;
		winFailScript.RestartMission ();
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":TryItNow:Pressed");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":TryItNow:Pressed");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":TryItNow:Pressed");
		}
	}

	public void setSpecialOfferGunStats ()
	{
		// The ten labels are filled only when every one is assigned; UnityEngine.Object converts
		// to false when null or destroyed. The bars below are set with no such check.
		if (StabilityText && ZoomText && DamageText && ClipSizeText && RangeText && MaximumStabilityText && MaximumZoomText && MaximumDamageText && MaximumClipSizeText && MaximumRangeText) {
			// A maxed offer shows the maximum stats in both the current and the maximum labels. A
			// normal offer shows current against maximum, with "%" for stability, "x" for zoom and
			// "m" for range.
			if (SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.isMaxedOffer) {
				StabilityText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunStability.ToString () + "%";
				ZoomText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunZoom.ToString () + "x";
				DamageText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunDamage.ToString ();
				ClipSizeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunClipSize.ToString ();
				RangeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunRange.ToString () + "m";
				MaximumStabilityText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunStability.ToString () + "%";
				MaximumZoomText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunZoom.ToString () + "x";
				MaximumDamageText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunDamage.ToString ();
				MaximumClipSizeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunClipSize.ToString ();
				MaximumRangeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunRange.ToString () + "m";
			} else {
				StabilityText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunStability.ToString () + "%";
				ZoomText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunZoom.ToString () + "x";
				DamageText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunDamage.ToString ();
				ClipSizeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunClipSize.ToString ();
				RangeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunRange.ToString () + "m";
				MaximumStabilityText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunStability.ToString () + "%";
				MaximumZoomText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunZoom.ToString () + "x";
				MaximumDamageText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunDamage.ToString ();
				MaximumClipSizeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunClipSize.ToString ();
				MaximumRangeText.text = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunRange.ToString () + "m";
			}
		}
			
		// Each bar fills to current over maximum; for example, damage 40 against a maximum of 80
		// gives 0.5.
		StabilityBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunStability / (float)SingeltonBase<LoadGunData> .Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunStability;
		ZoomBar.fillAmount = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunZoom / SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunZoom;
		DamageBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunDamage / (float)SingeltonBase<LoadGunData> .Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunDamage;
		ClipSizeBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunClipSize / (float)SingeltonBase<LoadGunData> .Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunClipSize;
		RangeBar.fillAmount = SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].GunRange / SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunRange;
		// For a maxed offer, the ratios above are overwritten with the raw maximum stats.
		// Image.fillAmount is held within 0 to 1, so any maximum of 1 or more draws a full bar.
		if (SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.isMaxedOffer) {
			StabilityBar.fillAmount =  (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunStability;
			ZoomBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunZoom;
			DamageBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunDamage;
			ClipSizeBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunClipSize;
			RangeBar.fillAmount = (float)SingeltonBase<LoadGunData>.Instance.GunDataList [SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId].maxGunRange;
		}
	}
}
