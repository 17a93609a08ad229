/*
 * Static ad helper that picks which Tapdaq ad to load from the parity of the selected mission,
 * records that choice in loadedAdType, and later shows the matching ad. Every load and show path
 * first checks PreferenceManager.AdsRemoved and returns without touching an ad network when it is
 * set. The banner helpers act on the shared static bannerView only when it is non-null. The
 * instance handlers at the end follow the Google Mobile Ads event signature and only log, except
 * HandleAdLoaded, which routes into showAdmob.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using Prime31;
using Tapdaq;

/// <summary>
/// Everything here is static except the Google Mobile Ads handlers, which are instance methods and
/// so need an AdManager object before they can be bound to events.
/// </summary>
public class AdManager
{
    public static bool Islaunched = false;
    public static bool isRateUsShowing = false;
    public const string FB_LIKE = "https://www.facebook.com";

    //Chart boost credentials
    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

    public const string HeyzapSDK_PublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

    //Admob
    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


    /// <summary>
    /// Written only by RequestAdMobInterstitial and read by ShowAdmonInterstitial, so a show acts
    /// on whatever the last request chose; with no request yet, the static field holds
    /// default(AdTypes).
    /// </summary>
    public static AdTypes loadedAdType;

    public static bool isBannerLoaded;
    // Placement ids for promoting games

    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_GAMELAUNCH_ADS = "ads_game_launch";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_LEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string PH_MAINMENU = "main_menu";
    public const string PH_MOPUB = "mopub_ads";
    public const string PH_MOREGAMES = "more_games";

    public const string PH_GANGWARSPROMO = "gangwars_promo";
    public const string PH_GANGWARSLEADERBOARDPROMO = "gangwars_leaderboard_promo";

    public const string PH_INAPPOPEN = "iap_open";

    // ads initialization status
    public static bool areAdsInitialized = false;

    // platform constants
    public const int P_ANDROID = 0;
    public const int P_AMAZON  = 1;

    /// <summary>
    /// A compile-time constant, so anything keyed on it is fixed when the game is built.
    /// </summary>
    public const int PLATFORM = P_ANDROID; 

    // MoPub ads credentials
    public const string MP_AllInterstitial    = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
    public const string MP_VIDEO 			  = "YOUR_MOPUB_VIDEO_AD_UNIT_ID";

    // defines whether that Ad is triggered from exit dialog.
    public static bool isExitPressed = false;

    // defines whether we need to show interstatial when its loaded.
    public static bool showInterstatialWhenLoaded = false;

    public static void RequestAdmobBanner()
    {
    }

    // Shows admob banner on demand.
	public static void ShowAdmobBanner()
    {
        // bannerView stays null until something assigns it, and the check makes show and hide do
        // nothing in that case instead of throwing.
        if(bannerView != null)
        {
            bannerView.Show();
        }
    }

    // Hides admob banner
    public static void HideAdmobBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    // Load interstitial ad
    static public void RequestAdMobInterstitial()
    {

        // With ads removed no load is made, so loadedAdType keeps its previous value.
        if (PreferenceManager.AdsRemoved)
        {
            return;
        }

        {
            Debug.Log("Mopub Inside RequestAdMobInterstitial");

 
            // Odd missions load a video and even ones an interstitial. Mission 3 gives 3 % 2 = 1,
            // so a video; mission 4 gives 0, so an interstitial. A negative level gives -1 in C#,
            // which is also not 0 and takes the video branch.
            if (Constants.Selected_Level % 2 != 0)
            {
                Debug.Log("Tapdaq video load request");
                TapdaqManager.Instance.LoadAd(AdTypes.Video);
                // Set straight after the load call, whether or not that load later succeeds, so
                // the show step knows which Tapdaq show method matches.
                loadedAdType = AdTypes.Video;
            }
                    
            else if (Constants.Selected_Level % 2 == 0)
            {
                TapdaqManager.Instance.LoadAd(AdTypes.Interstitial);
                loadedAdType = AdTypes.Interstitial;
                Debug.Log("Tapdaq full load request");
            }
            else
            {
                Debug.Log("Tapdaq No request sent");
            }
        }
    }

    // Shows interstitial ad.
    static public void ShowAdmonInterstitial()
    {
        if (PreferenceManager.AdsRemoved)
        {
            return;
        }

        Debug.Log("Mopub Inside ShowAdmonInterstitial");



        // The show call follows the recorded type, not the current mission, so a request and its
        // show must be paired; if the mission changes in between, the earlier choice still
        // decides.
        if (loadedAdType == AdTypes.Video)
        {
            Debug.Log("Tapdaq video show request");
			TapdaqManager.Instance.ShowVideo();
        }
		else if (loadedAdType == AdTypes.Interstitial)
        {
            Debug.Log("Tapdaq full show request");
			TapdaqManager.Instance.ShowInterstitial();
        }
    }

    #region chart boost
    public static void cacheChartBoost()
    {
    }

    public static void showChartBoost()
    {
    }

    #endregion

    #region Admob Ads

    public static void loadBanner()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
            }
            catch
            {

            }
        }
    }

    public static void showAdmob()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
            }
            catch
            {

            }
        }
    }

    public static void hideAdmob()
    {
        try
        {
            Debug.Log("Banner is now Hide");
        }
        catch
        {

        }
    }
    #endregion

    #region Promote Games (Heyzap)
    public static void ShowPHContent(string tag)
    {
    }

    #endregion

    #region MoPub Ads
    public static void LoadMopubInterstitial()
    {
        if (!PreferenceManager.AdsRemoved)
        {
        }
    }

    public static void ShowMopubInterstitial()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            Debug.Log("Mopub full show");
            try
            {
            }
            catch
            {
            }
        }
    }

    public static void LoadMopubVideo()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
            }
            catch
            {
            }
        }
    }

    public static void ShowMopubVideo()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            Debug.Log("Mopub video show");
            try
            {
            }
            catch
            {
            }
        }
    }
    #endregion

    /// <summary>
    /// Each read searches the scene again by the UpsightManager tag, with no caching. An object
    /// with that tag must exist, because FindGameObjectWithTag returns null when none is found and
    /// GetComponent would then throw.
    /// </summary>
    public static UpsightAdmanager upSightAdmanager
    {
        get
        {
            return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
        }
    }


    #region Google Mobile Ads Methods

    /// <summary>
    /// Passes the banner-loaded event on to showAdmob, which does nothing when ads were removed.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLoaded event received.");
        showAdmob();
    }

    /// <summary>
    /// Only logs the message; nothing here retries the load.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(
            "HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLeftApplication event received");
    }


    /// <summary>
    /// Like the other interstitial handlers this only logs; ShowAdmonInterstitial shows ads through
    /// TapdaqManager, not through the static interstitial field.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(
            "HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLeftApplication event received");
    }



    #endregion
}
