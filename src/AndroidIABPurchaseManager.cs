using System.Collections.Generic;

/// <summary>
/// The Android store backend of this build: purchases go through the channel SDK's payment call
/// (AlvaraHelper.U3dPay), and the SDK's answer comes back through AlvaraHelper.U3dPayInfoCallBack
/// into OnPurchaseSuccessful, OnPurchaseFailed or OnPurchaseCancelled. The SDK has no product
/// list, so the products are priced from the IAP descriptions.
/// </summary>
public class AndroidIABPurchaseManager : PurchaseManager
{
	public AndroidIABPurchaseManager()
	{
	}

	public override bool SupportPurchasableProducts()
	{
		return true;
	}

	/// <summary>
	/// Answers at once with a product for each id that an IAP description has, priced from its
	/// defaultUSD (in cents) and shown in yuan, for example 600 as "￥6".
	/// </summary>
	public override void RequestPurchasableProducts(string[] ids)
	{
		List<PurchasableProduct> purchasableProducts = new List<PurchasableProduct>();
		foreach (string id in ids)
		{
			IAPDescription iapDescription = FindIAPDescription(id);
			if (iapDescription != null)
			{
				PurchasableProduct purchasableProduct = new PurchasableProduct();
				purchasableProduct.productId = iapDescription.skuId;
				purchasableProduct.title = iapDescription.name;
				purchasableProduct.price = iapDescription.defaultUSD / 100f;
				purchasableProduct.formattedPrice = "￥" + purchasableProduct.price.ToString("0.##");
				purchasableProducts.Add(purchasableProduct);
			}
		}
		OnPurchasableProductsReceived(purchasableProducts);
	}

	/// <summary>
	/// Asks the SDK to charge for one of the IAP (the quantity is always one there). The pay point
	/// is the skuId, which the SDK's answer names again.
	/// </summary>
	public override void PurchaseProduct(IAPDescription iapDescription, int quantity)
	{
		AlvaraHelper.U3dPay(iapDescription.skuId, iapDescription.id.ToString());
	}

	public override bool SupportReceiptValidation()
	{
		return false;
	}

	/// <summary>
	/// The SDK cannot restore purchases.
	/// </summary>
	public override bool SupportRestorePurchase()
	{
		return false;
	}
}
