// Stand-in for Prime31's GoogleIAB (Android in-app billing): a store where nothing was bought and every purchase is declined.
// Each purchase asked for is written as a line, e.g. "Billing: sps.gems1 asked for".
namespace Prime31
{
	public static class GoogleIAB
	{
		// Google Play billing's answer when the buyer cancels or declines the purchase (USER_CANCELED).
		internal const int UserCanceled = 1;

		public static void init(string publicKey) { GoogleIABManager.answer(GoogleIABManager.Answer.BillingSupported, null); }
		public static void queryInventory(string[] skus) { GoogleIABManager.answer(GoogleIABManager.Answer.Inventory, null); }
		public static void purchaseProduct(string sku) { UnityEngine.Debug.Log("Billing: " + sku + " asked for"); GoogleIABManager.answer(GoogleIABManager.Answer.PurchaseDeclined, sku); }
		public static void consumeProduct(string sku) { GoogleIABManager.answer(GoogleIABManager.Answer.NotOwned, sku); }
	}
}
