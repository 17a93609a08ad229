// Stand-in for the Tapdaq Unity SDK's AdManager, offline: a load readies one ad of its kind; showing a rewarded video plays it through and validates its reward; interstitials and videos show nothing.
using System.Collections.Generic;

namespace Tapdaq
{
	public static class AdManager
	{
		const string Interstitial = "INTERSTITIAL", Video = "VIDEO", Rewarded = "REWARD_AD";

		// The reward configured for the rewarded-video placement.
		public static int RewardAmount = 1;

		static readonly HashSet<string> ready = new HashSet<string>();

		// Starts a session with nothing loaded.
		public static void Init()
		{
			ready.Clear();
			TDCallbacks.RaiseConfigLoaded();
		}

		// Each placement tag holds its own ad of each kind.
		public static void LoadInterstitial(string tag = "default") { Load(Interstitial, tag); }
		public static void LoadVideo(string tag = "default") { Load(Video, tag); }
		public static void LoadRewardedVideo(string tag = "default") { Load(Rewarded, tag); }

		public static bool IsInterstitialReady(string tag = "default") { return ready.Contains(Interstitial + tag); }
		public static bool IsVideoReady(string tag = "default") { return ready.Contains(Video + tag); }
		public static bool IsRewardedVideoReady(string tag = "default") { return ready.Contains(Rewarded + tag); }

		public static void ShowInterstitial(string tag = "default") { Show(Interstitial, tag); }
		public static void ShowVideo(string tag = "default") { Show(Video, tag); }

		public static void ShowRewardVideo(string tag = "default")
		{
			if (Show(Rewarded, tag))
				TDCallbacks.RaiseRewardVideoValidated(new TDVideoReward { RewardAmount = RewardAmount });
		}

		static void Load(string adType, string tag)
		{
			ready.Add(adType + tag);
			TDCallbacks.RaiseAdAvailable(new TDAdEvent(adType, tag));
		}

		// An ad is used up by showing it; the next show needs a new load.
		static bool Show(string adType, string tag)
		{
			return ready.Remove(adType + tag);
		}
	}
}
