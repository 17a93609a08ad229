// Stand-in for the Google Mobile Ads plugin's InterstitialAd: an interstitial that shows nothing.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd { }
}
