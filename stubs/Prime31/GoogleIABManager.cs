// Stand-in for Prime31's GoogleIABManager: the billing events, raised on the frame after the call as the plugin's answers arrive.
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 67 // events this store has no cause to raise: a purchase made, billing unsupported, a failed query

namespace Prime31
{
	public class GoogleIABManager : MonoBehaviour
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal enum Answer { BillingSupported, Inventory, PurchaseDeclined, NotOwned }

		static GoogleIABManager instance;
		static readonly Queue<KeyValuePair<Answer, string>> pending = new Queue<KeyValuePair<Answer, string>>();

		internal static void answer(Answer answer, string sku)
		{
			if (instance == null) {
				pending.Clear();
				GameObject go = new GameObject("GoogleIABManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<GoogleIABManager>();
			}
			pending.Enqueue(new KeyValuePair<Answer, string>(answer, sku));
		}

		void Update()
		{
			while (pending.Count > 0) {
				KeyValuePair<Answer, string> a = pending.Dequeue();
				switch (a.Key) {
				case Answer.BillingSupported:
					if (billingSupportedEvent != null) billingSupportedEvent();
					break;
				case Answer.Inventory:
					// Nothing was bought here and the store lists no product details.
					if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
					break;
				case Answer.PurchaseDeclined:
					if (purchaseFailedEvent != null) purchaseFailedEvent("User canceled. (response: " + GoogleIAB.UserCanceled + ":User Canceled)", GoogleIAB.UserCanceled);
					break;
				case Answer.NotOwned:
					// Google Play's billing response 8 is ITEM_NOT_OWNED. No purchase ever
					// completes in this stub, so every consume fails this way.
					if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent("Error consuming sku " + a.Value + " (response: 8:Item not owned)");
					break;
				}
			}
		}
	}
}
