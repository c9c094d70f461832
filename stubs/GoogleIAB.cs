// Stand-in for the Android in-app billing plug-in (GoogleIAB): every answer is unpaid; it grants nothing and never writes a purchase record.

public static class GoogleIAB
{
	public static void init (string publicKey)
	{
	}

	public static void queryInventory (string[] skus)
	{
	}

	public static bool areSubscriptionsSupported ()
	{
		return false;
	}

	// No billing service answers, so the purchase never completes and no "ProductID" record appears.
	public static void purchaseProduct (string sku, string developerPayload)
	{
	}

	public static void consumeProduct (string sku)
	{
	}
}
