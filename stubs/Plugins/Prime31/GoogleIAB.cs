// Stand-in for Prime31's GoogleIAB billing (plain, working): answers at once, unpaid - a purchase fails unless a test sets TestPays; a bought product stays owned until consumed.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	// Test-only switches.
	public static bool BillingSupported = true;
	public static bool TestPays;
	// Products bought and not yet consumed, as the store account keeps them (a test that buys one clears it).
	public static readonly List<string> Owned = new List<string>();

	// productId -> title, price. The coin count is word 0 of a pack's title and word 3 of removeads'.
	static readonly Dictionary<string, string[]> Products = new Dictionary<string, string[]>
	{
		{ "pack1", new[] { "1000 Coins Pack", "$0.99" } },
		{ "pack2", new[] { "5000 Coins Pack", "$2.99" } },
		{ "removeads", new[] { "Remove Ads and 2000 Coins", "$1.99" } },
	};

	public static void init (string publicKey)
	{
		Debug.Log("GoogleIAB.init");
		if (BillingSupported) GoogleIABManager.RaiseBillingSupported();
		else GoogleIABManager.RaiseBillingNotSupported("Billing not supported");
	}

	public static void queryInventory (string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
			if (Products.ContainsKey(sku))
				infos.Add(new GoogleSkuInfo { productId = sku, title = Products[sku][0], price = Products[sku][1] });
		GoogleIABManager.RaiseQueryInventorySucceeded(Owned.ConvertAll(id => new GooglePurchase { productId = id }), infos);
	}

	public static void purchaseProduct (string sku)
	{
		Debug.Log("GoogleIAB.purchaseProduct: " + sku);
		if (Owned.Contains(sku)) GoogleIABManager.RaisePurchaseFailed("Item Already Owned", 7);
		else if (TestPays) { Owned.Add(sku); GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase { productId = sku }); }
		else GoogleIABManager.RaisePurchaseFailed("unpaid", -1005);
	}

	public static void consumeProduct (string sku)
	{
		Owned.Remove(sku);
		GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase { productId = sku });
	}
}
