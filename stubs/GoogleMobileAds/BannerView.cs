// Stand-in for the Google Mobile Ads plugin's BannerView: a banner that shows nothing.
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public void Show() { }
		public void Hide() { }
	}
}
