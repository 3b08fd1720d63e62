/*
 * Rebuilds the free-offer grid each time the tab is enabled and empties it when disabled. For each
 * offer available on this platform it uses the player's existing item, or a freshly created one
 * when the player has none. An offer is listed only if it is available and not fully claimed.
 */
using UnityEngine;
using System.Collections.Generic;
using Item;
using Utils;

public class FreeOfferTabPanel : MonoBehaviour {

	public GameObject freeOfferEntryPrefab;
	
	public UIGrid grid;

	private void OnEnable()
	{
		RefreshEntries ();
	}
	
	private void OnDisable()
	{
		GameObjectUtils.DestroyAllChildren(grid.transform);
	}

	public void RefreshEntries()
	{
		GameObjectUtils.DestroyAllChildren(grid.transform);

		List<FreeOfferDescription> freeOfferDescriptions = DescriptionDatabase.FindDescriptions<FreeOfferDescription>();
		foreach (FreeOfferDescription freeOfferDescription in freeOfferDescriptions) {
			if (freeOfferDescription.IsAvailableOnCurrentPlatform()) {
				// The found item must be a FreeOfferItem; any other item type counts as absent.
				FreeOfferItem freeOfferItem = MainController.instance.localPlayer.FindItem(freeOfferDescription.id) as FreeOfferItem;
				if (freeOfferItem == null) {
					freeOfferItem = freeOfferDescription.CreateFreeOfferItem();
				}
				if (freeOfferItem.IsAvailable() && !freeOfferItem.HasClaimedAll()) {
					GameObject entryObject = GameObjectUtils.InstantiateGameObject(freeOfferEntryPrefab, grid.transform);
					
					FreeOfferEntry entry = entryObject.GetComponent<FreeOfferEntry>();
					entry.SetFreeOfferItem(freeOfferItem);
				}
			}		
		}
		
		grid.Reposition();  
	}
}
