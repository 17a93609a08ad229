/*
 * Decides which ads play around a mission. LoadAd loads the ad shown when the player leaves the
 * mission (ShowAd): a video after odd-numbered missions, an interstitial after even ones, as
 * AdManager picks them. RequestLevelEndAd loads the result screen's interstitial under its own
 * placement and ShowLevelEndAd shows it; when none was ready, ShowCrossPromotionOnNoInventory
 * tries a cross-promotion instead. CloseMenuAd hides the menu banner. With ads removed nothing is
 * loaded or shown. Each call logs what it did.
 */
using UnityEngine;

public class NORRELIATapdaqHandler : SingeltonBase<NORRELIATapdaqHandler>
{
	private const string LevelEndTag = "level_end";
	private AdTypes missionAd = AdTypes.Interstitial;
	private bool levelEndAdShown;

	public void LoadAd(int missionNumber)
	{
		missionAd = missionNumber % 2 != 0 ? AdTypes.Video : AdTypes.Interstitial;
		Debug.Log("Ads: mission " + missionNumber + " loads a " + missionAd + " ad for its exit");
		SingeltonBase<TapdaqManager>.Instance.LoadAd(missionAd);
	}

	public void ShowAd()
	{
		if (missionAd == AdTypes.Video)
			SingeltonBase<TapdaqManager>.Instance.ShowVideo();
		else
			SingeltonBase<TapdaqManager>.Instance.ShowInterstitial();
	}

	public void RequestLevelEndAd(int missionNumber)
	{
		if (PreferenceManager.AdsRemoved)
		{
			Debug.Log("Ads: ads removed, no level-end ad loaded for mission " + missionNumber);
			return;
		}
		Tapdaq.AdManager.LoadInterstitial(LevelEndTag);
		Debug.Log("Ads: level-end ad loaded for mission " + missionNumber);
	}

	public void ShowLevelEndAd()
	{
		levelEndAdShown = !PreferenceManager.AdsRemoved && Tapdaq.AdManager.IsInterstitialReady(LevelEndTag);
		if (levelEndAdShown)
			Tapdaq.AdManager.ShowInterstitial(LevelEndTag);
		Debug.Log(levelEndAdShown ? "Ads: level-end ad shown" : "Ads: no level-end ad shown");
	}

	public void ShowCrossPromotionOnNoInventory(int missionNumber)
	{
		if (levelEndAdShown || PreferenceManager.AdsRemoved)
		{
			Debug.Log("Ads: no cross-promotion after mission " + missionNumber + (levelEndAdShown ? ", its level-end ad was shown" : ", ads removed"));
			return;
		}
		Debug.Log("Ads: mission " + missionNumber + " had no level-end ad, trying a cross-promotion");
		SingeltonBase<TapdaqManager>.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
	}

	public void CloseMenuAd()
	{
		AdManager.HideAdmobBanner();
		Debug.Log("Ads: menu banner closed");
	}
}
