/*
 * Base for shop entries bound to one IAP description. SetIAP stores the description and redraws
 * the description, icon, background, item-specific UI, price and exclusive-item UI. It also
 * watches the description's requirements so the entry can remove itself. A click starts a store
 * purchase and listens for success, failure or cancel, and each outcome drops the listeners and
 * hides the loading overlay. A price that is not loaded yet shows a loading animation until the
 * store reports its products, and then the price is redrawn.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;
using Requirements;

public abstract class IAPShopEntry : MenuElement {

	public UILabel priceLabel;
	public UILabel descriptionLabel;
	public GameObject loadingAnimation;
	public Transform iconContainer;
	public UISprite bgSprite;

	public GameObject exclusiveContainer;
	public UILabel exclusiveLabel;
	public Transform exclusiveIconContainer;

	protected IAPDescription iapDescription;

	private RequirementEventDispatcher requirementUnsatisfyEventDispatcher;

	void OnEnable()
	{
		// Subscribes only while products are missing; the handler unsubscribes itself after one
		// report.
		if (!IAPManager.instance.AreProductsLoaded ()) {
			IAPManager.purchaseManager.purchasableProductsReceived += OnPurchasableProductsReceived;
		}
	}

	private void OnPurchasableProductsReceived(List<PurchasableProduct> purchasableProducts)
	{
		IAPManager.purchaseManager.purchasableProductsReceived -= OnPurchasableProductsReceived;
		
		RefreshPrice ();
	}

	public void SetIAP(IAPDescription iapDescription)
	{
		this.iapDescription = iapDescription;

		Refresh ();

		// The previous description's dispatcher goes first.
		if (requirementUnsatisfyEventDispatcher != null) {
			requirementUnsatisfyEventDispatcher.Destroy();
			requirementUnsatisfyEventDispatcher = null;
		}
		// A description without requirements gets no dispatcher, so its entry never removes
		// itself.
		if (iapDescription.requirements != null) {
			requirementUnsatisfyEventDispatcher = iapDescription.requirements.CreateUnsatisfyEventDispatcher(null);
			requirementUnsatisfyEventDispatcher.RequirementSatisfyEvent += OnRequirementUnsatisfied;
		}
	}

	private void OnRequirementUnsatisfied(Requirement requirement)
	{
		UIGrid grid = GameObjectUtils.FindComponentInParent<UIGrid>(this.transform);
		// An entry named BuyButton is kept, but the grid is still repositioned. The grid is looked
		// up before destruction because the entry's transform is gone afterwards.
		if(this.gameObject.name != "BuyButton"){
			DestroyImmediate(this.gameObject);
		}

		if (grid != null) {
			grid.Reposition();
		}
	}

	public virtual void Refresh()
	{
		// An inactive entry only stores the description; its UI stays as it was.
		if (gameObject.activeSelf) {
			if (descriptionLabel != null) {
				descriptionLabel.text = LocalizationUtils.Get (iapDescription.description);
			}
			if (iconContainer != null) {
				GameObjectUtils.DestroyAllChildren (iconContainer);
				GameObject icon =  iapDescription.CreateIcon (iconContainer);
				if (icon != null)
					GameObjectUtils.SetLayerRecursively (icon, MainController.instance.GetUILayer ());

			}
			if (iapDescription.bgSprite != null && bgSprite != null) {
				bgSprite.spriteName = iapDescription.bgSprite;
			}

			
			// Subclasses customize through RefreshItemSpecificUI and RefreshPrice, which run in
			// this order before the exclusive-item UI.
			RefreshItemSpecificUI ();
			RefreshPrice ();
			RefreshExclusiveItemUI ();
		}
	}

	public virtual void RefreshItemSpecificUI()
	{
	}

	public virtual void RefreshPrice()
	{
		if (priceLabel != null) {
			PurchasableProduct purchasableProduct = IAPManager.instance.FindPurchasableProduct(iapDescription.skuId);
			// Without a formatted price the label keeps its old text and the loading animation
			// shows instead.
			if (purchasableProduct != null && purchasableProduct.formattedPrice != null) {
				priceLabel.gameObject.SetActive (true);
				priceLabel.text = purchasableProduct.formattedPrice;
				if(AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_MM){
					// The MM package type drops the first character and appends a localized unit,
					// e.g. "¥6.00" becomes "6.00" followed by the unit.
					priceLabel.text = purchasableProduct.formattedPrice.Substring (1, purchasableProduct.formattedPrice.Length-1) + LocalizationUtils.Get("Price Unit");
				}
                if (loadingAnimation != null) {
                    loadingAnimation.SetActive (false);
                }
		    } else {
                if (loadingAnimation != null) {
                    loadingAnimation.SetActive (true);
                }
		    }

		}
	}

	public ExclusiveItemComponentDescription exclusiveItemComponentDescription
	{
		get
		{
			return iapDescription.exclusiveItemComponentDescription;
		}
	}

	private void RefreshExclusiveItemUI()
	{
		// A missing or already claimed exclusive item shows the regular icon; otherwise the
		// exclusive container and its own icon replace it.
		if (exclusiveItemComponentDescription == null || exclusiveItemComponentDescription.IsClaimed(MainController.instance.localPlayer)) {
			if (exclusiveContainer != null) {
				exclusiveContainer.SetActive(false);
			}
			if (iconContainer != null) {
				iconContainer.gameObject.SetActive(true);
			}
		} else {
			if (exclusiveContainer != null) {
				exclusiveContainer.SetActive(true);
			}
			if( iconContainer != null){
				iconContainer.gameObject.SetActive(false);
			}
			if (exclusiveLabel != null) {
				exclusiveLabel.text = LocalizationUtils.Get(exclusiveItemComponentDescription.name);
			}
			if (exclusiveIconContainer != null) {
				GameObjectUtils.DestroyAllChildren(exclusiveIconContainer);
				GameObject icon = GameObjectUtils.InstantiateGameObject(exclusiveItemComponentDescription.iconPrefab, exclusiveIconContainer);
				if (icon != null)
					GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
			}
		}
	}

	private void AddListeners()
	{
		IAPManager.purchaseManager.purchaseSuccessful += OnPurchaseSuccessful;
		IAPManager.purchaseManager.purchaseFailed += OnPurchaseFailed;
		IAPManager.purchaseManager.purchaseCancelled += OnPurchaseCancelled;
	}

	private void RemoveListeners()
	{
		IAPManager.purchaseManager.purchaseSuccessful -= OnPurchaseSuccessful;
		IAPManager.purchaseManager.purchaseFailed -= OnPurchaseFailed;
		IAPManager.purchaseManager.purchaseCancelled -= OnPurchaseCancelled;
		// Also drops the products-received handler and the requirement dispatcher, so a disabled
		// entry neither updates its price nor removes itself.
		IAPManager.purchaseManager.purchasableProductsReceived -= OnPurchasableProductsReceived;
		if (requirementUnsatisfyEventDispatcher != null) {
			requirementUnsatisfyEventDispatcher.Destroy();
			requirementUnsatisfyEventDispatcher = null;
		}
	}

	void OnDisable()
	{
		RemoveListeners ();
	}

	public void OnClick()
	{
		if (MainGame.instance != null) {
			MainGame.instance.gamePaused = true;
		}

		// An empty pay position is replaced by the shop one; a value set elsewhere is kept.
		if (AlvaraHelper.payPosition == "")
		{
			AlvaraHelper.payPosition = AlvaraConstants.EVENT_PAY_POSITION_SHOP;
		}
	

		// Listeners are added only at this point, so only the clicked entry reacts to the purchase
		// result.
		AddListeners ();
		UIController.instance.ShowLoadingOverlay ();
		Menus.instance.courentMenuBase = menuBase;
		IAPManager.instance.PurchaseProduct (iapDescription);
	}

	private void OnPurchaseSuccessful(PurchaseReceipt receipt)
	{
		// The exclusive UI is redrawn only when the receipt matches this entry's SKU and the
		// product is still purchasable.
		if (receipt.productId == iapDescription.skuId && iapDescription.IsAvailableToPurchase(null)) {
			RefreshExclusiveItemUI();
		}


		RemoveListeners ();
		UIController.instance.HideLoadingOverlay ();

		HideGameoverPackage(receipt);
	}

	private void OnPurchaseFailed(string message)
	{
		RemoveListeners ();
		UIController.instance.HideLoadingOverlay ();
	}
	private void OnPurchaseCancelled(string message)
	{
		RemoveListeners ();
		UIController.instance.HideLoadingOverlay ();
	}
	private void HideGameoverPackage(PurchaseReceipt receipt)
	{
        // Any successful purchase closes the game-over package popup if it is showing.
        if (Menus.instance.GameOverPackagePopup != null && Menus.instance.GameOverPackagePopup.gameObject.activeSelf) {
            Menus.instance.GameOverPackagePopup.menuBase.Deactivate ();
		}
	}
}
