// Stand-in for Prime31's GoogleSkuInfo: a product's details as Google Play lists them.
namespace Prime31
{
	public class GoogleSkuInfo
	{
		public string productId { get; set; }
		public string price { get; set; }
	}
}
