// Stand-in for the Tapdaq Unity SDK's TDCallbacks: the events the SDK raises to the game.
using System;

namespace Tapdaq
{
	public static class TDCallbacks
	{
		public static event Action TapdaqConfigLoaded;
		public static event Action<TDAdEvent> AdAvailable;
		public static event Action<TDVideoReward> RewardVideoValidated;

		internal static void RaiseConfigLoaded() { if (TapdaqConfigLoaded != null) TapdaqConfigLoaded(); }
		internal static void RaiseAdAvailable(TDAdEvent e) { if (AdAvailable != null) AdAvailable(e); }
		internal static void RaiseRewardVideoValidated(TDVideoReward reward) { if (RewardVideoValidated != null) RewardVideoValidated(reward); }
	}
}
