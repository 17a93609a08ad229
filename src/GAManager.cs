/*
 * Each method hands its arguments to the matching GameAnalytics call and keeps no state of its
 * own.
 */
using UnityEngine;
using GameAnalyticsSDK;

// The game's analytics wrapper: forwards design, progression and business events to GameAnalytics.
public class GAManager : SingeltonBase<GAManager> {

	public void LogDesignEvent(string eventName){
		GameAnalytics.NewDesignEvent(eventName);
	}

	public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score){
		GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
	}

	public void LogBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature){
		// Each purchase is reported as a Google Play business event in Constants.INAPP_CURRENCY,
		// with the fixed cart type "Store".
		GameAnalytics.NewBusinessEventGooglePlay(Constants.INAPP_CURRENCY, amount, itemType, itemId, "Store", receipt, signature);
	}
}
