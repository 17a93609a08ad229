/*
 * What TapdaqManager.ShowRewardedVideo calls when the rewarded video has played through.
 */
public delegate void RewardUserDelegate(Tapdaq.TDVideoReward reward);
