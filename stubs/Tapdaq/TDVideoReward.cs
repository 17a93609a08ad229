// Stand-in for the Tapdaq Unity SDK's TDVideoReward: the reward a finished rewarded video hands to its callback.
namespace Tapdaq
{
	public class TDVideoReward
	{
		public int RewardAmount;
	}
}
