/*
 * The game's wrapper of the Tapdaq SDK. Awake starts the SDK, and once it is set up a rewarded
 * video is loaded; asking IsRewardedAdLoaded starts the wrapper if no scene has. LoadAd loads one
 * ad of a kind; ShowRewardedVideo plays a loaded rewarded video and hands its reward to the
 * caller's delegate; ShowVideo and ShowInterstitial show a loaded ad. With ads removed nothing is
 * loaded or shown. Cross-promotion (native) ads have no inventory. Every call logs what it did.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Tapdaq;

public class TapdaqManager : SingeltonBase<TapdaqManager>
{
	public static bool IsRewardedAdLoaded
	{
		get { return Instance.IsRewardedAdReady(); }
	}

	private RewardUserDelegate onReward;
	private Action<AdTypes, AdSizes> onAdAvailable;
	private Action onInitialized;

	public override void Awake()
	{
		base.Awake();
		if (Instance != this)
			return;
		TDCallbacks.TapdaqConfigLoaded += OnConfigLoaded;
		TDCallbacks.AdAvailable += OnAdAvailable;
		TDCallbacks.RewardVideoValidated += OnRewardVideoValidated;
		Tapdaq.AdManager.Init();
	}

	// The SDK's events outlive a destroyed wrapper; only the live one answers them.
	void OnDestroy()
	{
		TDCallbacks.TapdaqConfigLoaded -= OnConfigLoaded;
		TDCallbacks.AdAvailable -= OnAdAvailable;
		TDCallbacks.RewardVideoValidated -= OnRewardVideoValidated;
	}

	public void InitTapdaq(Action<AdTypes, AdSizes> onAdAvailable, Action onInitialized)
	{
		this.onAdAvailable = onAdAvailable;
		this.onInitialized = onInitialized;
		Tapdaq.AdManager.Init();
	}

	void OnConfigLoaded()
	{
		if (Instance != this)
			return;
		Debug.Log("Tapdaq: initialised");
		if (onInitialized != null)
			onInitialized();
		LoadAd(AdTypes.Rewarded);
	}

	void OnAdAvailable(TDAdEvent e)
	{
		if (Instance != this)
			return;
		AdTypes type = e.adType == "INTERSTITIAL" ? AdTypes.Interstitial : e.adType == "VIDEO" ? AdTypes.Video : AdTypes.Rewarded;
		Debug.Log("Tapdaq: " + type + " ad loaded (" + e.tag + ")");
		if (onAdAvailable != null)
			onAdAvailable(type, AdSizes.Small);
	}

	public void LoadAd(AdTypes type)
	{
		if (PreferenceManager.AdsRemoved)
		{
			Debug.Log("Tapdaq: ads removed, no " + type + " ad loaded");
			return;
		}
		if (type == AdTypes.Interstitial)
			Tapdaq.AdManager.LoadInterstitial();
		else if (type == AdTypes.Video)
			Tapdaq.AdManager.LoadVideo();
		else
			Tapdaq.AdManager.LoadRewardedVideo();
	}

	public bool IsRewardedAdReady()
	{
		return Tapdaq.AdManager.IsRewardedVideoReady();
	}

	public void ShowRewardedVideo(RewardUserDelegate onReward)
	{
		if (PreferenceManager.AdsRemoved || !IsRewardedAdLoaded)
		{
			Debug.Log("Tapdaq: no rewarded video shown (" + (PreferenceManager.AdsRemoved ? "ads removed" : "none loaded") + ")");
			return;
		}
		Debug.Log("Tapdaq: showing a rewarded video");
		this.onReward = onReward;
		Tapdaq.AdManager.ShowRewardVideo();
	}

	void OnRewardVideoValidated(TDVideoReward reward)
	{
		if (Instance != this)
			return;
		Debug.Log("Tapdaq: rewarded video watched, reward " + reward.RewardAmount);
		RewardUserDelegate callback = onReward;
		onReward = null;
		if (callback != null)
			callback(reward);
	}

	public void ShowVideo()
	{
		Show(AdTypes.Video, Tapdaq.AdManager.IsVideoReady(), () => Tapdaq.AdManager.ShowVideo());
	}

	public void ShowInterstitial()
	{
		Show(AdTypes.Interstitial, Tapdaq.AdManager.IsInterstitialReady(), () => Tapdaq.AdManager.ShowInterstitial());
	}

	void Show(AdTypes type, bool isReady, Action show)
	{
		if (PreferenceManager.AdsRemoved || !isReady)
		{
			Debug.Log("Tapdaq: no " + type + " ad shown (" + (PreferenceManager.AdsRemoved ? "ads removed" : "none loaded") + ")");
			return;
		}
		show();
		Debug.Log("Tapdaq: " + type + " ad shown");
	}

	public void LoadCrossPromotion(AdTypes type, AdSizes size)
	{
		Debug.Log("Tapdaq: no " + size + " " + type + " cross-promotion to load (no native inventory)");
	}

	public void ShowCrosspromotionAd(Image target, AdTypes type, AdSizes size)
	{
		Debug.Log("Tapdaq: no " + size + " " + type + " cross-promotion to show");
	}

	public void CrosspromotionAction(string action, AdTypes type)
	{
		Debug.Log("Tapdaq: " + action + " on " + type + " cross-promotion ignored, none is shown");
	}
}
