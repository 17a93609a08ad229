// Stand-in for Prime31's GooglePurchase: a purchase record as Google Play returns it.
namespace Prime31
{
	public class GooglePurchase
	{
		public string originalJson { get; set; }
		public string signature { get; set; }
	}
}
