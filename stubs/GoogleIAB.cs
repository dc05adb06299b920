// Stand-in for the Google Play billing plugin (GoogleIAB, GoogleIABManager): no store is here, and
// it answers unpaid. Answers come on a later frame, never inside the call. Only a test's own call
// to MarkPaid makes a product paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;

	public override string ToString() { return productId; }
}

public class GoogleSkuInfo { }

public static class GoogleIAB
{
	static readonly HashSet<string> paid = new HashSet<string>();

	/// <summary>For the tests alone: the store will say this product is bought.</summary>
	public static void MarkPaid(string sku) { paid.Add(sku); }

	public static void init(string publicKey)
	{
		Engine.Record("[billing] init");
		Engine.Later(GoogleIABManager.Supported);
	}

	public static void purchaseProduct(string sku)
	{
		Engine.Record("[billing] purchaseProduct " + sku);
		bool bought = paid.Contains(sku);
		Engine.Later(() => GoogleIABManager.Purchased(sku, bought));
	}

	public static void queryInventory(string[] skus)
	{
		Engine.Record("[billing] queryInventory " + string.Join(", ", skus));
		List<GooglePurchase> owned = skus.Where(paid.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
		Engine.Later(() => GoogleIABManager.Inventory(owned));
	}

	public static void consumeProduct(string sku)
	{
		Engine.Record("[billing] consumeProduct " + sku);
		Engine.Later(() => GoogleIABManager.Consumed(sku));
	}

	internal static void Reset() { paid.Clear(); }
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void Supported()
	{
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void Purchased(string sku, bool bought)
	{
		if (bought && purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = sku });
		if (!bought && purchaseFailedEvent != null) purchaseFailedEvent("unpaid: " + sku);
	}

	internal static void Inventory(List<GooglePurchase> owned)
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(owned, new List<GoogleSkuInfo>());
	}

	internal static void Consumed(string sku)
	{
		if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(new GooglePurchase { productId = sku });
	}
}
