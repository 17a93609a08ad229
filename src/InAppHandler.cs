/*
 * Links Google Play billing, through the Prime31 GoogleIAB plugin, to in-game rewards. Start keeps
 * the object across scene loads and runs the one-time init. OnEnable subscribes to the
 * GoogleIABManager events and OnDisable removes the same handlers. When billing is supported,
 * RestorePurchases queries inventory for the product IDs in the nine ID arrays; the inventory
 * result stores store prices in Constants.InApp_PriceList and sends each owned purchase to server
 * verification, as does a new purchase awaiting verification. A verified SKU reaches
 * updateDataOnInAppSuccess, which matches it against the static ID arrays, consumes it, grants the
 * paired quantity, raises the static events and logs analytics.
 */
using UnityEngine;
using Prime31;
using System;
using System.Collections.Generic;

public class InAppHandler : MonoBehaviour {

	/// <summary>
	/// Set to true when billing is reported supported.
	/// </summary>
	public static bool ShouldQueryInventory = false;

	/// <summary>
	/// Product IDs grouped by reward; each array is index-aligned with a quantity and a price
	/// array, so position i in InAppIDsGold pairs with GoldQuantities[i] and
	/// StandarInappsPrices[i]. Reordering or resizing one array without its partners changes which
	/// amount is granted or logged.
	/// </summary>
	public static string[] InAppIDsGold = {
			"sps.gems1",
			 "sps.gems2",            
			 "sps.gems3",
		     "sps.gems4",            
			 "sps.gems5",          
			 "sps.gems6",
			 "sps.gems7",           
			 "sps.gems8"
		};
	/// <summary>
	/// Index-aligned with CashQuantities and, like the gold IDs, with StandarInappsPrices; e.g.
	/// "sps.gold4" at index 3 grants 22080 and logs 999.
	/// </summary>
	public static string[] InAppIDsCash = {
			"sps.gold1",
			 "sps.gold2",
			 "sps.gold3",
			 "sps.gold4",
			 "sps.gold5",
			 "sps.gold6",
			 "sps.gold7",
			 "sps.gold8"
		};
	/// <summary>
	/// A match at index i raises GunPurchasedDiscounted with i+1 and logs
	/// GunsDiscountedInappsPrices[i] as the amount.
	/// </summary>
	public static string[] InAppIDsGunsDiscounted = {
		 "sps.dgun2",
		 "sps.dgun3",
		 "sps.dgun4"
	};
	public static string[] InAppIDsGuns = {
		 "sps.gun2",
		 "sps.gun3",
		 "sps.gun4"
	};
	/// <summary>
	/// The four ability arrays (Spotter, Piercer, SloMo, Stabilizer) all share AbilitiesQuantities
	/// and AbilitiesInappsPrices by index, so each must keep three entries in the same tier order.
	/// </summary>
	public static string[] InAppIDsSpotter = {
		"sps.au1",
		 "sps.au2",
		 "sps.au3"
	};
	public static string[] InAppIDsPiercer = {
		"sps.ap1",
		 "sps.ap2",
		 "sps.ap3"
	};
	public static string[] InAppIDsSloMo = {
		"sps.sm1",
		 "sps.sm2",
		 "sps.sm3"
	};
	public static string[] InAppIDsStabilizer = {
		"sps.st1",
		 "sps.st2",
		 "sps.st3"
	};
	/// <summary>
	/// A match at index i raises GunMaxed with i+1 and logs GunsInappsPrices[i] as its amount.
	/// </summary>
	public static string[] InAppIDsMaxedGuns = {
		 "sps.mgun2",
		 "sps.mgun3",
		 "sps.mgun4"
	};
	/// <summary>
	/// Amounts passed to ServerPreference.AddGold for the gold product at the same index.
	/// </summary>
	public static int[] GoldQuantities = {
		 		 
			15,
			40,
			80,
			160,
			250,
			450,
			700,
			1000

		};
	/// <summary>
	/// Amounts passed to LogBusinessEvent for both gold and cash products at the same index, so it
	/// needs as many entries as the longer of those two arrays.
	/// </summary>
	public static int[] StandarInappsPrices = {
			99 ,
			199 ,
			499,
			999,
			1999,
			2999,
			4999,
			7499
	};

	public static int[] AbilitiesInappsPrices = {						 
						 99, 
						 299, 
						 999
	};
	public static int[] GunsInappsPrices = {						 
						 199, 
						 399, 
						 999
	};
	public static int[] GunsDiscountedInappsPrices = {						 
						 99, 
						 199, 
						 499
	};
	/// <summary>
	/// Amounts passed to ServerPreference.AddCash for the cash product at the same index.
	/// </summary>
	public static int[] CashQuantities = {
		 2070,
		5520,
		11040,
		22080,
		34500,
		62100,
		96600,
		138000

	};

	/// <summary>
	/// Added to the matching InventoryManager ability counter: 5, 15 or 50 for tiers 0, 1 and 2.
	/// </summary>
	public static int[] AbilitiesQuantities = {		 

		 5, 
		 15, 
		 50
	};

	/// <summary>
	/// These events start with an empty delegate so Invoke works with no subscribers. This one is
	/// raised with true after an ad-removal purchase and with false when an inventory query fails
	/// while ads are still enabled.
	/// </summary>
	public static event Action<bool> AdStatusRecieved = delegate {

	};
	public static event Action<int> CashPurchased = delegate {

	};
	public static event Action AbilityPurchased = delegate {

	};
	public static event Action<int> GunPurchasedDiscounted = delegate {

	};
	public static event Action<int> GunMaxedDiscounted = delegate {

	};
	public static event Action<int> GunPurchased = delegate {

	};
	public static event Action<int> GunMaxed = delegate {

	};


	/// <summary>
	/// Fired and then replaced by an empty delegate in purchaseFailedEvent, so handlers get one
	/// notification and must resubscribe for each purchase attempt.
	/// </summary>
	public static event Action InAppCanceled = delegate {

	};
	/// <summary>
	/// Fired and then cleared at the start of updateDataOnInAppSuccess, so its handlers are also
	/// one-shot.
	/// </summary>
	public static event Action InAppCompleted = delegate {

	};



	public static event Action ContinuePurchased;

	public static event Action AirstrikePurchased;

	/// <summary>
	/// In app ID for ad removal disabler
	/// </summary>
	public const string InAppID_AdRemoval = "sps.noads";

	/// <summary>
	/// Set once an ad-removal SKU is processed; while false, a failed inventory query reports ads
	/// as not removed.
	/// </summary>
	public static bool areAdsDisabled=false;

	private bool doneInit = false;

	/// <summary>
	/// Static guard so GoogleIAB.init runs once even though both this Start and
	/// InAppScreenHandler.Start call initialize.
	/// </summary>
	private static bool initialized = false;

    private bool shownOnce = false;

	// Use this for initialization
	public void Start ()
	{

		// Kept across scene loads so the billing subscriptions made in OnEnable stay live.
		DontDestroyOnLoad (this);

		initialize ();
	}

	public static void initialize ()
	{
		if (!initialized) {
			string publicAndroidKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			GoogleIAB.init (publicAndroidKey);
			initialized = true;
		}
	}

	#region event listeners

	void OnEnable ()
	{
		// Each subscription here must be mirrored by a removal in OnDisable; the static events
		// would otherwise keep holding handlers of a disabled or destroyed instance.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void AdStatus (bool status)
	{
		print ("Ad Status = " + status);
	}

	void OnDisable ()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;     
		
	}

	
	void OnDestroy ()
	{
	}

	#endregion

	void itemDataRequestFailedEvent ()
	{
	}

	void purchaseUpdatesRequestFailedEvent ()
	{
	}

	void onSdkAvailableEvent (bool isTestMode)
	{
	}

	void onGetUserIdResponseEvent (string userId)
	{
	}

	/// <summary>
	/// Event for common iab
	/// </summary>

	#region billing supported functions

	void billingSupportedEvent ()
	{
				
		ShouldQueryInventory = true;
        ServerCallHandler.PrintMessageInLog("IAP: billingSupportedEvent ");
        // Owned purchases still held by the store are queried as soon as billing is available,
        // then verified, granted and, apart from ad removal, consumed.
        RestorePurchases();
	}

	void billingNotSupportedEvent ( string error )
	{
        ServerCallHandler.PrintMessageInLog("IAP: billingNotSupportedEvent ");
	}

	void purchaseSucceededEvent ( GooglePurchase purchase )
	{
        ServerCallHandler.PrintMessageInLog("IAP: purchaseSucceededEvent ");
		

	}

	void queryInventorySucceededEvent ( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		foreach (GoogleSkuInfo g in skus) {
			// Assigning by product ID replaces any earlier price for the same SKU, so the list
			// holds the latest store price string.
			Constants.InApp_PriceList [g.productId] = g.price;
		}

		Prime31.Utils.logObject (purchases);
		Prime31.Utils.logObject (skus);


		// Each owned purchase is verified separately; rewards are granted only in the verification
		// callback, not here.
		for (int i = 0; i < purchases.Count; i++) {
			
			GooglePurchase p = purchases [i];
            ServerCallHandler.PrintMessageInLog("IAP: queryInventorySucceededEventFOR: " );
			verifyReceiptForAndroid (p.originalJson, p.signature);
		}

        ServerCallHandler.PrintMessageInLog("IAP: queryInventorySucceededEvent: " + purchases + " : " + skus);
	}

	void queryInventoryFailedEvent ( string error )
	{
        ServerCallHandler.PrintMessageInLog("IAP: queryInventoryFailedEvent ");
		// Ads are reported as still active only when no ad-removal purchase has been processed in
		// this session.
		if (!areAdsDisabled) {
			AdStatusRecieved.Invoke (false);
		}
	}

	void purchaseCompleteAwaitingVerificationEvent ( string purchaseData, string signature )
	{
        ServerCallHandler.PrintMessageInLog("IAP: purchaseCompleteAwaitingVerificationEvent: " + purchaseData + " : " + signature);

		// The grant happens only if the server answers Success for this purchase data and
		// signature.
		verifyReceiptForAndroid( purchaseData, signature);
		
	}

	public  void verifyReceiptForAndroid (string purchaseData, string signature)
	{
		// The SKU returned in the server callback, not anything parsed here, picks the reward; on
		// failure only a log line is written and nothing is consumed, so the item stays owned for
		// a later query.
		ServerCallHandler.VerifyInappPurchase (this, purchaseData, signature, (ServerConstants.ResponceStatusCodes code, string msg, string sku) => {
			if (code == ServerConstants.ResponceStatusCodes.Success) {
				ServerCallHandler.PrintMessageInLog ("Verification Success: " + msg);
				updateDataOnInAppSuccess (sku, purchaseData, signature);
			} else {
				ServerCallHandler.PrintMessageInLog ("Verification Failed: " + msg);
			}
			
		});
	}
	/// <summary>
	/// Skips verification and passes purchaseData as the SKU, so it must hold a bare product ID
	/// such as "sps.gold1" to grant anything.
	/// </summary>
	public  void TestReceiptForAndroid (string purchaseData, string signature)
	{
		updateDataOnInAppSuccess (purchaseData, purchaseData, signature);
	}

	/// <summary>
	/// Grants the reward for a product ID directly, with empty receipt and signature passed on to
	/// the analytics log.
	/// </summary>
	public  void CustomPurchase(string key)
	{
        updateDataOnInAppSuccess(key, string.Empty, string.Empty);
	}

	/// <summary>
	/// Dispatches a SKU by exact string match against each ID array; the IDs are distinct, so at
	/// most one branch runs. Example: "sps.st2" matches InAppIDsStabilizer[1], so it is consumed,
	/// StabalizerCount grows by AbilitiesQuantities[1] = 15, and 299 is logged. A null SKU throws
	/// at the first Equals.
	/// </summary>
	void updateDataOnInAppSuccess (string purchase, string reciept, string signature)
	{
        // Fires before the SKU is examined, so it fires even for an ID that matches no array.
        InAppCompleted();
        InAppCompleted = delegate {
        };
		
		if (purchase.Equals (InAppID_AdRemoval)) {

			// Unlike every other match, the ad-removal ID is not consumed, so it stays owned and
			// appears in later inventory results.
			AdStatusRecieved.Invoke (true);
			areAdsDisabled = true;
		}

		for (int i = 0; i < InAppIDsGold.Length; i++) {
					    
			if (purchase.Equals (InAppIDsGold [i])) {              
				GoogleIAB.consumeProduct (InAppIDsGold [i]);
				ServerPreference.AddGold (GoldQuantities [i]);
				// Gold and cash purchases both raise CashPurchased with the granted amount; e.g.
				// "sps.gems3" at index 2 adds 80 and logs 499.
				CashPurchased.Invoke (GoldQuantities [i]);
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(StandarInappsPrices[i], "Gold", ""+InAppIDsGold[i], reciept,signature);
			}
		}
		for (int i = 0; i < InAppIDsCash.Length; i++) {
                        

			if (purchase.Equals (InAppIDsCash [i])) {               
				GoogleIAB.consumeProduct (InAppIDsCash [i]);
				ServerPreference.AddCash (CashQuantities [i]);
				CashPurchased.Invoke (CashQuantities [i]);
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(StandarInappsPrices[i], "Cash", "" + InAppIDsCash[i], reciept, signature);
			}
		}

		for (int i = 0; i < InAppIDsSpotter.Length; i++) {
			if (purchase.Equals (InAppIDsSpotter [i])) {
				GoogleIAB.consumeProduct (InAppIDsSpotter [i]);
				SingeltonBase<InventoryManager>.Instance.EnemySpotterCount+=AbilitiesQuantities [i];
				AbilityPurchased.Invoke();
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(AbilitiesInappsPrices[i], "Spotter", "" + InAppIDsSpotter[i], reciept, signature);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":AutoSpotter:Offer" + i + ":PurchaseSuccess");
			}
		}
		for (int i = 0; i < InAppIDsStabilizer.Length; i++) {
			if (purchase.Equals (InAppIDsStabilizer [i])) {
				GoogleIAB.consumeProduct (InAppIDsStabilizer [i]);
				SingeltonBase<InventoryManager>.Instance.StabalizerCount+=AbilitiesQuantities [i];
				AbilityPurchased.Invoke();
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(AbilitiesInappsPrices[i], "Stabalizer", "" + InAppIDsStabilizer[i], reciept, signature);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Stabalizer:Offer" + i + ":PurchaseSuccess");
			}
		}
		for (int i = 0; i < InAppIDsSloMo.Length; i++) {
			if (purchase.Equals (InAppIDsSloMo [i])) {
				GoogleIAB.consumeProduct (InAppIDsSloMo [i]);
				SingeltonBase<InventoryManager>.Instance.SlowMoCount+=AbilitiesQuantities [i];
				AbilityPurchased.Invoke();
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(AbilitiesInappsPrices[i], "Slowmo", "" + InAppIDsSloMo[i], reciept, signature);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":SloMo:Offer" + i + ":PurchaseSuccess");
			}
		}
		for (int i = 0; i < InAppIDsPiercer.Length; i++) {
			if (purchase.Equals (InAppIDsPiercer [i])) {
				GoogleIAB.consumeProduct (InAppIDsPiercer [i]);
				SingeltonBase<InventoryManager>.Instance.ArmorPiercingCount+= AbilitiesQuantities [i];
				AbilityPurchased.Invoke();
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(AbilitiesInappsPrices[i], "ArmorPiercer", "" + InAppIDsPiercer[i], reciept, signature);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":ArmorPiercer:Offer" + i + ":PurchaseSuccess");
			}
		}

		for (int i = 0; i < InAppIDsGunsDiscounted.Length; i++) {
			if (purchase.Equals (InAppIDsGunsDiscounted [i])) {
				GoogleIAB.consumeProduct (InAppIDsGunsDiscounted [i]);
				// Guns are reported 1-based: "sps.dgun3" at index 1 raises
				// GunPurchasedDiscounted(2).
				GunPurchasedDiscounted.Invoke (i+1);
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(GunsDiscountedInappsPrices[i], "DiscountedGun", "" + InAppIDsGunsDiscounted[i], reciept, signature);
			}
		}
		for (int i = 0; i < InAppIDsGuns.Length; i++) {
			if (purchase.Equals (InAppIDsGuns [i])) {
				GoogleIAB.consumeProduct (InAppIDsGuns [i]);
				GunPurchased.Invoke (i+1);
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(GunsInappsPrices[i], "Gun", "" + InAppIDsGuns[i], reciept, signature);
			}
		}

		for (int i = 0; i < InAppIDsMaxedGuns.Length; i++) {
			if (purchase.Equals (InAppIDsMaxedGuns [i])) {
				GoogleIAB.consumeProduct (InAppIDsMaxedGuns [i]);
				GunMaxed.Invoke (i+1);
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(GunsInappsPrices[i], "GunMaxed", "" + InAppIDsMaxedGuns[i], reciept, signature);
			}
		}
		// Runs on every call, including when no product matched.
		SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun ();
	}

	void purchaseFailedEvent ( string error, int toBeDealthLater )
	{
        ServerCallHandler.PrintMessageInLog("IAP: purchaseFailedEvent: " + error);
		// An already-owned item is recovered by re-querying inventory, which verifies, grants and
		// consumes it instead of reporting a cancellation.
		if (error.Contains ("Item Already Owned")) {
			InAppHandler.RestorePurchases ();   
		} else {
			// Any other error notifies the cancel listeners once and then clears them.
			InAppCanceled.Invoke ();
		
			InAppCanceled = delegate {
			};
		}
	}

	void consumePurchaseSucceededEvent ( GooglePurchase purchase )
	{
        ServerCallHandler.PrintMessageInLog("IAP: consumePurchaseSucceededEvent ");
	}

	void consumePurchaseFailedEvent ( string error )
	{
        ServerCallHandler.PrintMessageInLog("IAP: consumePurchaseFailedEvent ");
	}

	#endregion

	/// <summary>
	/// Buy or restore Functions
	/// </summary>

	#region buyPurchases

	public static void Purchase_AdRemoval ()
	{
		GoogleIAB.purchaseProduct (InAppID_AdRemoval);
	}

	/// <summary>
	/// The int overloads index the ID arrays directly, so an id outside 0..Length-1 throws
	/// IndexOutOfRangeException before any store call.
	/// </summary>
	public static void Purchase_Gold (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsGold [id]);
	}
	/// <summary>
	/// Passes any product ID straight through; its reward still depends on matching an array in
	/// updateDataOnInAppSuccess.
	/// </summary>
	public static void Purchase_Gold (string id)
	{
		GoogleIAB.purchaseProduct (id);
	}

	public static void Purchase_Cash (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsCash [id]);
	}
		
	public static void Purchase_GunDiscounted (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsGunsDiscounted[id]);
	}
	public static void Purchase_MaxedGun (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsMaxedGuns[id]);
	}	

	public static void Purchase_Gun (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsGuns[id]);
	}

	public static void Purchase_Spotter (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsSpotter[id]);
	}
	public static void Purchase_Stabilizer (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsStabilizer[id]);
	}
	public static void Purchase_Piercer (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsPiercer[id]);
	}
	public static void Purchase_SloMo (int id)
	{
		GoogleIAB.purchaseProduct (InAppIDsSloMo[id]);
	}


	#endregion


	 public static void RestorePurchases ()
	{
		
		string[] abc = new string[InAppIDsGold.Length + InAppIDsCash.Length + 1];

		// The query list concatenates the nine arrays in order: 8 + 8 + 3×7 = 37 IDs. count holds
		// the next free offset; after gold and cash it is 16, where the gun IDs start. A new ID
		// array must be added both to c and to the copy chain.
		int c = InAppIDsGold.Length + InAppIDsCash.Length + InAppIDsGuns.Length + InAppIDsGunsDiscounted.Length + InAppIDsPiercer.Length + InAppIDsSloMo.Length + InAppIDsSpotter.Length + InAppIDsStabilizer.Length + InAppIDsMaxedGuns.Length;
		abc = new string[c];
		int count = InAppIDsGold.Length;
		InAppIDsGold.CopyTo (abc, 0);
		InAppIDsCash.CopyTo (abc, count);
		count += InAppIDsCash.Length;
		InAppIDsGuns.CopyTo (abc, count);
		count += InAppIDsGuns.Length;
		InAppIDsGunsDiscounted.CopyTo (abc, count);
		count += InAppIDsGunsDiscounted.Length;
		InAppIDsPiercer.CopyTo (abc, count);
		count += InAppIDsPiercer.Length;
		InAppIDsSloMo.CopyTo (abc, count);
		count += InAppIDsSloMo.Length;
		InAppIDsSpotter.CopyTo (abc, count);
		count += InAppIDsSpotter.Length;
		InAppIDsStabilizer.CopyTo (abc, count);
		count += InAppIDsStabilizer.Length;
		InAppIDsMaxedGuns.CopyTo (abc, count);
		count += InAppIDsMaxedGuns.Length;
		GoogleIAB.queryInventory (abc);
        ServerCallHandler.PrintMessageInLog("IAP: RestorePurchases: " + abc);


	}

}
