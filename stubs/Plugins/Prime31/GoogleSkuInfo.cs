// Stand-in for Prime31's GoogleSkuInfo (plain): a product's id, title and price.
public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;

	public override string ToString () { return "<GoogleSkuInfo> productId: " + productId + ", title: " + title + ", price: " + price; }
}
