/*
 * Builds the currency tab's entry list; each enable rebuilds the grid and each disable empties it.
 * Entries are added in three passes that share one counter: IAP products, then coin packs, then
 * restore entries. Each entry is named from the counter, so names follow creation order.
 * ScrollToResourceType finds the first entry whose exact type matches the resource and centres the
 * grid scroller on it.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;

public class CurrencyShopTabPanel : MonoBehaviour {

	public GameObject coinShopEntryPrefab;
	public GameObject cashShopEntryPrefab;
	public GameObject cashPromoShopEntryPrefab;
	public GameObject IAPItemShopEntryPrefab;
	public GameObject restoreItemShopEntryPrefab;
	public GameObject IAPStarterPackShopEntryPrefab;
	public GameObject roleUnlockEntryPrefab;

	public UIGrid grid;

	private void OnEnable()
	{
		RefreshEntries ();
	}

	private void OnDisable()
	{
		GameObjectUtils.DestroyAllChildren(grid.transform);
	}

	public void ScrollToResourceType(ResourceType resourceType)
	{
		GridScroller scroller = this.GetComponent<GridScroller>();
		scroller.ScrollToEntry(GetLowestIndex(resourceType), Anchor.CENTER);
	}

	public void ScrollToTop()
	{
		GridScroller scroller = this.GetComponent<GridScroller>();
		scroller.ScrollToEntry(0, Anchor.CENTER);
	}

	public void RefreshEntries()
	{
		GameObjectUtils.DestroyAllChildren(grid.transform);

		// Descriptions are reloaded before listing, so each rebuild sees the current set.
		IAPManager.instance.Reload();

		int index = 0;
		List<IAPDescription> iapDescriptions = IAPManager.instance.iapDescriptions;
		foreach (IAPDescription iapDescription in iapDescriptions) {
			if (iapDescription.IsAvailableToPurchase (null) && !iapDescription.hideInShop) {

				GameObject entryObject;
				// The prefab is picked by kind. A starter pack comes first. Next, a product whose
				// first item is a cash pack uses the promo prefab when discounted at the current
				// time. Then role unlocks, and finally the generic item prefab. Every prefab must
				// carry an IAPShopEntry.
				if (iapDescription is IAPStarterPackDescription) {
					entryObject = GameObjectUtils.InstantiateGameObject (IAPStarterPackShopEntryPrefab, grid.transform);
				} else {
					if (iapDescription.itemDescriptions [0] is CashPackDescription) {
						iapDescription.UpdateItemDiscount(DateTimeManager.instance.Now);
						if(iapDescription.isDiscounted){
							entryObject = GameObjectUtils.InstantiateGameObject(cashPromoShopEntryPrefab, grid.transform);
						}else{
							entryObject = GameObjectUtils.InstantiateGameObject(cashShopEntryPrefab, grid.transform);
						}
					} else if (iapDescription is IAPRoleUnlockDescription) {
						entryObject = GameObjectUtils.InstantiateGameObject(roleUnlockEntryPrefab, grid.transform);
					} else {
						entryObject = GameObjectUtils.InstantiateGameObject (IAPItemShopEntryPrefab, grid.transform);
					}
				}
				
				entryObject.name = GetEntryName (index++);
				
				IAPShopEntry entry = entryObject.GetComponent<IAPShopEntry> ();
				entry.SetIAP (iapDescription);
			}

		}

		List<CoinPackDescription> coinPackDescriptions = DescriptionDatabase.FindDescriptions<CoinPackDescription> ();
		foreach (CoinPackDescription coinPackDescription in coinPackDescriptions) {
			if (coinPackDescription.isPurchasable && coinPackDescription.AreRequirementsSatisfied(null)) {
				GameObject entryObject = GameObjectUtils.InstantiateGameObject(coinShopEntryPrefab, grid.transform);
				entryObject.name = GetEntryName(index++);
				
				CoinShopEntry entry = entryObject.GetComponent<CoinShopEntry>();
				entry.SetCoinPackDescription(coinPackDescription);
			}       
		}
		
		// Restore entries are listed for every purchasable non-consumable product, without the
		// hide-in-shop check of the first pass.
		if(IAPManager.purchaseManager.SupportRestorePurchase()){
			foreach (IAPDescription iapDescription in iapDescriptions) {
				if (iapDescription.IsAvailableToPurchase (null) && !iapDescription.consumable) {
					GameObject entryObject = GameObjectUtils.InstantiateGameObject(restoreItemShopEntryPrefab, grid.transform);
					entryObject.name = GetEntryName(index++);
					RestoreShopEntry entry = entryObject.GetComponent<RestoreShopEntry>();
					entry.SetIAP(iapDescription);
				}
			}
		}
		
		
		grid.Reposition();  
	}
	
	private string GetEntryName(int index)
	{
		// Two-digit names keep name order equal to creation order for 0 to 99, e.g. 7 becomes
		// "07"; 100 and above get three digits.
		return index.ToString("00");
	}
	
	public int GetLowestIndex(ResourceType resourceType)
	{
		MenuElement[] elements = grid.transform.GetComponentsInChildren<MenuElement>();
		int index = 0;
		// Starting at the last index means no match returns the last entry and an empty grid
		// returns -1. With entries [IAP, IAP, Coin, Coin] and Gold, the result is 2.
		int lowestIndex = elements.Length - 1;
		System.Type entryType = GetEntryType(resourceType);
		foreach(MenuElement element in elements){
			if(element.GetType().Equals(entryType)){
				lowestIndex = Mathf.Min(lowestIndex, index);
			}
			index ++;
		}
		return lowestIndex;
	}

	private System.Type GetEntryType(ResourceType resourceType)
	{
		switch (resourceType) {
		case ResourceType.Gems:
			return typeof(CashShopEntry);
		case ResourceType.Gold:
			return typeof(CoinShopEntry);
		// Unknown resource types fall back to the cash entry type, the same as gems.
		default:
			return typeof(CashShopEntry);
		}
	}
}
