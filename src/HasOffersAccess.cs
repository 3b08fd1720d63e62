/// <summary>
/// Static HasOffers access. Init sets the initialized flag on its first call and ignores its
/// arguments. Both revenue-measuring overloads check that flag and do nothing further in either
/// case.
/// </summary>
public class HasOffersAccess
{
	public static bool initialized { get; private set; }

	public static void Init(string advertiserId, string conversionKey, string overridePackageName)
	{
		if (!initialized)
		{
			initialized = true;
		}
	}

	public static void MeasureActionWithRevenue(string action, double revenue, string currencyCode, string refId)
	{
		if (initialized)
		{
		}
	}

	public static void MeasureActionWithRevenue(string action, double revenue, string currencyCode, string refId, string itemName, int transactionState, string receipt, string receiptSignature)
	{
		if (initialized)
		{
		}
	}
}
