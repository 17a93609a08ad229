// Stand-in for the Tapdaq Unity SDK's TDAdEvent: which kind of ad, for which placement tag, an event is about.
namespace Tapdaq
{
	public class TDAdEvent
	{
		public string adType;
		public string tag;

		public TDAdEvent(string adType, string tag) { this.adType = adType; this.tag = tag; }
	}
}
