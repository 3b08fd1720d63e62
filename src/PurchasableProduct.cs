/// <summary>
/// A product as the store offers it: its price, as a number and as text, in the store's currency.
/// </summary>
public class PurchasableProduct
{
	/* The product id (an IAPDescription's skuId). */
	public string productId;

	public string title;

	public float price;

	/* The price as the shop shows it, currency sign first (for example "￥6"). */
	public string formattedPrice;

	/* Null or empty when the store gives none. */
	public string currencyCode;
}
