/// <summary>
/// An IAP of little helper charges, offered in the little helper popup (the first and second of
/// them, see PurchaseManager.iaplittleHelperDescriptions).
/// </summary>
public class IAPLittleHelperDescription : IAPDescription
{
}
