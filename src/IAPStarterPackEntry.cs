/*
 * Shop entry for a starter pack that fills in its name, cash amount and content text. When clicked
 * while the coin shop is open, it sends one of three notifications by SKU before the base purchase
 * starts.
 */
using UnityEngine;
using Utils;

public class IAPStarterPackEntry : IAPShopEntry {
	public UILabel nameLabel;
	public UILabel cashRewardLabel;
	public UILabel extraRewardLabel;

	private void OnClick()
	{
		if (Menus.instance.coinShopMenu.gameObject.activeSelf) {
			Debug.Log("in shop"+iapDescription.skuId);
			if(iapDescription.skuId == AlvaraConstants.PAY_DOUBLE_COIN){
				GameEventManager.instance.NotifyDoubleCoinInShop();
			}else if(iapDescription.skuId == AlvaraConstants.PAY_NEW_PLAYER_PACKAGE){
				GameEventManager.instance.NotifyNewPlayerPackage();
			}else if(iapDescription.skuId ==  AlvaraConstants.PAY_OVERFLOW_PACKAGE){
				GameEventManager.instance.NotifyOverFlowPackage();
			}

		}
		base.OnClick ();
	}
	
	public IAPStarterPackDescription iapStartPackDescription
	{
		get
		{
				return iapDescription as IAPStarterPackDescription;
		}
	}

	public CashPackDescription cashPackDescription
	{
		get
		{
			// Null when the first item is not a cash pack; RefreshItemSpecificUI then leaves the
			// cash label unchanged.
			return iapDescription.itemDescriptions[0] as CashPackDescription;
		}
	}

	private void OnDestroy(){
	}
	public override void RefreshItemSpecificUI()
	{	nameLabel.text = LocalizationUtils.Get(iapDescription.name);
		if (cashRewardLabel != null && cashPackDescription != null) {
			cashRewardLabel.text = cashPackDescription.GetAmount().ToString ();
		}
		// Requires a starter-pack description, since the cast property gives null otherwise.
		string content = LocalizationUtils.Get(iapStartPackDescription.content);
		if (AlvaraHelper.packageType != AlvaraConstants.PACKAGETYPE_COMMON) {
			// For non-common package types, the new-player and overflow packs append their price
			// with the "￥" sign removed plus a localized unit, e.g. "￥6" gives "6" and the unit.
			if(iapStartPackDescription.skuId == AlvaraConstants.PAY_NEW_PLAYER_PACKAGE || iapStartPackDescription.skuId == AlvaraConstants.PAY_OVERFLOW_PACKAGE){
				PurchasableProduct purchasableProduct = IAPManager.instance.FindPurchasableProduct(iapDescription.skuId);
				if (purchasableProduct != null && purchasableProduct.formattedPrice != null) {
					content =content +purchasableProduct.formattedPrice.Replace ("￥", string.Empty)+LocalizationUtils.Get("Price Unit");
				}
			}
		}
		extraRewardLabel.text = 	content;
			// The final content also becomes the temporary "itemName" replacement text.
			LocalizationUtils.SetTempReplacementText("itemName",content);
	}

	public override void RefreshPrice()
	{
		base.RefreshPrice ();

		IAPDescription rewardedIAPDescription = DescriptionDatabase.FindDescription<IAPDescription>(iapStartPackDescription.linkedIAPId);
		PurchasableProduct purchasableProduct = IAPManager.instance.FindPurchasableProduct(rewardedIAPDescription.skuId);
	}
}
