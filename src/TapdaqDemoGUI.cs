/*
 * Test screen whose public methods are button handlers, each forwarding to the manager cached in
 * Start. Init hands OnAdAvailable and onTapdaqInitialized to that manager as callbacks.
 * Cross-promotion ads come in two types and two sizes, and each type and size pair has its own
 * load, show and Image field. Rewarded videos report back through RewardUser, which writes the
 * amount to rewardtxt.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapdaqDemoGUI : MonoBehaviour
{
    public Image overallImg;
    public Image categoryImg;

    public Image overallImgLarge;
    public Image categoryImgLarge;

	public Text rewardtxt; 
	private TapdaqManager mgr;

    /// <summary>
    /// Level number sent by LoadAd, starting at 1 and rising by one on each press.
    /// </summary>
    int levelNo = 1;


    void Start()
    {           
        // mgr is assigned only here, so a handler that runs before Start would find it null.
        mgr = SingeltonBase<TapdaqManager>.Instance;
    }

    public void OnAdAvailable(AdTypes type,AdSizes AdSize)
    {
		Debug.Log ("Demo: Ad Is Available. [Type: " + type.ToString () + ", Size: " + AdSize);

        switch (type)
        {
            case AdTypes.CPOverAll:
                break;
            case AdTypes.CPCategory:
                break;
            default:
                break;
        }
    }

    public void onTapdaqInitialized ()
    {
    }

	public void Init()
	{
		Debug.Log ("Demo: Init");
		// OnAdAvailable then receives the type and size of each ad that becomes available.
		mgr.InitTapdaq (OnAdAvailable, onTapdaqInitialized);
	}

    public void RequestoverAll()
    {
        mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small);
    }

    public void RequestoverAllLarge()
    {
        mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
    }

    public void RequestCategory()
    {
        mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Small);
    }

    public void RequestCategoryLarge()
    {
        mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);
    }

    public void ShowOverAll()
    {
        // Each type and size pair passes its own Image, so small and large ads never share a
        // target.
        mgr.ShowCrosspromotionAd(overallImg, AdTypes.CPOverAll, AdSizes.Small);
    }

    public void ShowOverAllLarge()
    {
        mgr.ShowCrosspromotionAd(overallImgLarge, AdTypes.CPOverAll, AdSizes.Large);
    }

    public void ShowCategory()
    {
        mgr.ShowCrosspromotionAd(categoryImg, AdTypes.CPCategory, AdSizes.Small);

    }

    public void ShowCategoryLarge()
    {
        mgr.ShowCrosspromotionAd(categoryImgLarge, AdTypes.CPCategory, AdSizes.Large);

    }

    public void ClickOverAll()
    {
        mgr.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);

    }

    public void ClickCategory()
    {
        mgr.CrosspromotionAction("GetItNow", AdTypes.CPCategory);
    }

    public void LoadInterstitial ()
    {
        mgr.LoadAd (AdTypes.Interstitial);
    }

    public void ShowInterstitial ()
    {
        
        mgr.ShowInterstitial ();
    }


    public void LoadVideo ()
    {
        mgr.LoadAd (AdTypes.Video);
    }

    public void ShowVideo ()
    {
        mgr.ShowVideo ();
    }
    #region Reward Vedio Test

    public void LoadRewardedVideo ()
    {
        mgr.LoadAd (AdTypes.Rewarded);
    }

    public void ShowRewardedVideo()
    {
        // RewardUser is passed as the callback that receives the reward.
        mgr.ShowRewardedVideo (RewardUser);
    }

	public void RewardUser (Tapdaq.TDVideoReward videoReward)
	{
		// For a reward amount of 5, the text reads "Reward:==5".
		rewardtxt.text="Reward:=="+videoReward.RewardAmount.ToString();
    }

    public void isRewardedAdready()
    {
        Debug.Log("Demo: isRewardedAdReady"+ mgr.IsRewardedAdReady());
    }

    #endregion

    void OnGUI()
    {
    }

    public void LoadAd()
    {
        // The post-increment sends the current number and then advances it, so the first press
        // sends 1 and the second sends 2.
        SingeltonBase<NORRELIATapdaqHandler>.Instance.LoadAd(levelNo++);
    }

    public void ShowAd()
    {
        SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowAd();
    }
}
