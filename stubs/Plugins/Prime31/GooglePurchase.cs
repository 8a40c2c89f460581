// Stand-in for Prime31's GooglePurchase (plain): the product a purchase was for.
public class GooglePurchase
{
	public string productId;

	public override string ToString () { return "<GooglePurchase> productId: " + productId; }
}
