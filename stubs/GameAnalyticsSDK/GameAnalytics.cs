// Stand-in for the GameAnalytics Unity SDK (namespace GameAnalyticsSDK): each event is written as one line to standard output.
using System;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName) => Console.WriteLine("GA design: " + eventName);
		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
			=> Console.WriteLine("GA progression: " + progressionStatus + " " + progression01 + ":" + progression02 + ":" + progression03 + " score " + score);
		/// <summary>
		/// The signature is ignored and the receipt only noted; the SDK sends both for validation.
		/// </summary>
		public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
			=> Console.WriteLine("GA business: " + amount + " " + currency + " " + itemType + ":" + itemId + " cart " + cartType + (string.IsNullOrEmpty(receipt) ? "" : " with receipt"));
	}
}
