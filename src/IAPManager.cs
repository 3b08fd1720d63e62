using System.Collections.Generic;

/// <summary>
/// What the game calls for in-app purchases, over the store backend (purchaseManager, which
/// MainController creates). It keeps the store's products, and it grants a bought IAP: a
/// purchase pays out only when the store reports it successful.
/// </summary>
public class IAPManager
{
	private static IAPManager _instance;

	private static PurchaseManager _purchaseManager;

	/// <summary>
	/// Null until the store has answered.
	/// </summary>
	private List<PurchasableProduct> purchasableProducts;

	public static IAPManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new IAPManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The store backend. Setting it makes the IAP manager listen to it, in first place, and ask
	/// it for the products.
	/// </summary>
	public static PurchaseManager purchaseManager
	{
		get
		{
			return _purchaseManager;
		}
		set
		{
			if (_purchaseManager != null)
			{
				instance.RemoveListeners(_purchaseManager);
			}
			_purchaseManager = value;
			if (_purchaseManager != null)
			{
				instance.AddListeners(_purchaseManager);
				instance.Reload();
			}
		}
	}

	/// <summary>
	/// The IAPs available on this platform.
	/// </summary>
	public List<IAPDescription> iapDescriptions
	{
		get
		{
			return purchaseManager.iapDescriptions;
		}
	}

	/// <summary>
	/// Drops the backend's cached IAP lists, so they are built again from the descriptions, and
	/// asks the store for the products again.
	/// </summary>
	public void Reload()
	{
		purchaseManager._iapDescriptions = null;
		purchaseManager._iapStartGameDescriptions = null;
		purchaseManager._iapGameSettlementDescriptions = null;
		purchaseManager._iaplittleHelperDescriptions = null;
		purchaseManager._iapAchievementDescriptions = null;

		purchasableProducts = null;
		if (purchaseManager.SupportPurchasableProducts())
		{
			purchaseManager.RequestPurchasableProducts(purchaseManager.GetAllSkuIds());
		}
	}

	public bool AreProductsLoaded()
	{
		return purchasableProducts != null;
	}

	/// <summary>
	/// The store's product for the skuId, or null when there is none (yet).
	/// </summary>
	public PurchasableProduct FindPurchasableProduct(string skuId)
	{
		if (purchasableProducts != null)
		{
			foreach (PurchasableProduct purchasableProduct in purchasableProducts)
			{
				if (purchasableProduct.productId == skuId)
				{
					return purchasableProduct;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// The IAP whose id, as text, is the given one (for example "1000012"), or null.
	/// </summary>
	public IAPDescription FindIapDescription(string id)
	{
		foreach (IAPDescription iapDescription in iapDescriptions)
		{
			if (iapDescription.id.ToString() == id)
			{
				return iapDescription;
			}
		}
		return null;
	}

	public IAPDescription FindIapDescriptionBySkuId(string skuId)
	{
		return purchaseManager.FindIAPDescription(skuId);
	}

	/// <summary>
	/// Starts buying one of the IAP; the store's answer comes through the backend's events.
	/// </summary>
	public void PurchaseProduct(IAPDescription iapDescription)
	{
		purchaseManager.PurchaseProduct(iapDescription, 1);
	}

	public void RestorePurchases()
	{
		purchaseManager.RestorePurchase();
	}

	private void AddListeners(PurchaseManager manager)
	{
		manager.purchasableProductsReceived += OnPurchasableProductsReceived;
		manager.purchaseSuccessful += OnPurchaseSuccessful;
		manager.purchaseFailed += OnPurchaseFailed;
		manager.restorePurchaseSuccessful += OnRestorePurchaseSuccessful;
		manager.restorePurchaseFailed += OnRestorePurchaseFailed;
	}

	private void RemoveListeners(PurchaseManager manager)
	{
		manager.purchasableProductsReceived -= OnPurchasableProductsReceived;
		manager.purchaseSuccessful -= OnPurchaseSuccessful;
		manager.purchaseFailed -= OnPurchaseFailed;
		manager.restorePurchaseSuccessful -= OnRestorePurchaseSuccessful;
		manager.restorePurchaseFailed -= OnRestorePurchaseFailed;
	}

	private void OnPurchasableProductsReceived(List<PurchasableProduct> purchasableProducts)
	{
		this.purchasableProducts = purchasableProducts;
	}

	/// <summary>
	/// The store took the payment: the local player gets the IAP's items and the game is saved.
	/// This runs before the other listeners, so they see the items already granted. A receipt for
	/// a product no IAP has grants nothing.
	/// </summary>
	private void OnPurchaseSuccessful(PurchaseReceipt receipt)
	{
		IAPDescription iapDescription = FindIapDescriptionBySkuId(receipt.productId);
		if (iapDescription != null)
		{
			MainController.instance.localPlayer.AddIAPItems(iapDescription);
			// A diamond pack keeps its purchase time (<SKU>3, read by StarterPackPopupManager); its first purchase
			// while CashShopEntry shows its double badge gives its diamonds twice and uses the double up (<SKU>2).
			if (iapDescription.skuId.EndsWith("_DIAMOND"))
			{
				Prefs.SetValue(iapDescription.skuId + "3", System.DateTime.Now);
				if (MainController.instance.DoubleCrash && !Prefs.GetBool(iapDescription.skuId + "2", false))
				{
					MainController.instance.localPlayer.AddItems(iapDescription.itemDescriptions[0], 1);
					Prefs.SetValue(iapDescription.skuId + "2", true);
					Menus.instance.coinShopMenu.RefreshUI(iapDescription.skuId);
				}
			}
			MainController.instance.SaveGame();
			GameEventManager.instance.NotifyIAPPurchased(iapDescription, receipt);
		}
	}

	private void OnPurchaseFailed(string message)
	{
		GameEventManager.instance.NotifyIAPFailed(message);
	}

	/// <summary>
	/// A restored purchase is granted again, without the purchase's notices.
	/// </summary>
	private void OnRestorePurchaseSuccessful(PurchaseReceipt receipt)
	{
		IAPDescription iapDescription = FindIapDescriptionBySkuId(receipt.productId);
		if (iapDescription != null)
		{
			MainController.instance.localPlayer.AddIAPItems(iapDescription);
			MainController.instance.SaveGame();
		}
	}

	private void OnRestorePurchaseFailed(string message)
	{
		GameEventManager.instance.NotifyIAPRestoreFailed(message);
	}
}
