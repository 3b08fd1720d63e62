/// <summary>
/// A product as the store offers it: its price, as a number and as text, in the store's currency.
/// </summary>
public class PurchasableProduct
{
	/// <summary>
	/// The product id (an IAPDescription's skuId).
	/// </summary>
	public string productId;

	public string title;

	public float price;

	/// <summary>
	/// The price as the shop shows it, currency sign first (for example "￥6").
	/// </summary>
	public string formattedPrice;

	/// <summary>
	/// Null or empty when the store gives none.
	/// </summary>
	public string currencyCode;
}
