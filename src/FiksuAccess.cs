/// <summary>
/// Init only sets the static initialized flag; UploadPurchaseEvent has an empty body.
/// </summary>
public class FiksuAccess
{
	public static bool initialized { get; private set; }

	public static void Init()
	{
		if (!initialized)
		{
			initialized = true;
		}
	}

	public static void UploadPurchaseEvent(float price, string currencyCode)
	{
	}
}
