/*
 * Shows one free offer with its reward and claims it on click. The click subscribes to the item's
 * claimed event, starts the claim, and shows the loading overlay only if the claim is still
 * pending. The handler then unsubscribes and hides the overlay. On success it removes the entry
 * once everything is claimed, or else refreshes the reward.
 */
using UnityEngine;

using Item;
using Utils;

public class FreeOfferEntry : MenuElement {

	public Transform iconContainer;
	public Transform rewardIconContainer;
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel rewardLabel;
	public UISprite bgSprite;
	
	public FreeOfferItem freeOfferItem;

	public void SetFreeOfferItem(FreeOfferItem freeOfferItem)
	{
		this.freeOfferItem = freeOfferItem;

		FreeOfferDescription description = freeOfferItem.freeOfferDescription;

		nameLabel.text = LocalizationUtils.Get (description.name);

		if (descriptionLabel != null) {
			descriptionLabel.text = LocalizationUtils.Get (description.descriptionText);
		}

		RefreshReward();

		GameObjectUtils.DestroyAllChildren (iconContainer);

		GameObject icon =  description.CreateIcon (iconContainer);
		if (icon != null)
			GameObjectUtils.SetLayerRecursively (icon, MainController.instance.GetUILayer ());

		if (description.bgSprite != null) {
			bgSprite.spriteName = description.bgSprite;
		}
	}

	public void RefreshReward()
	{
		MenuUtils.SetLootReward(freeOfferItem.GetLootReward(), rewardIconContainer, rewardLabel);
	}

	private void OnClick()
	{
		// Clicks are ignored while a claim is in progress, so handlers never stack.
		if (!freeOfferItem.claiming) {
			freeOfferItem.ClaimedEvent += OnClaimedEvent;
			freeOfferItem.OpenFreeOffer();
			if(freeOfferItem.claiming){
				UIController.instance.ShowLoadingOverlay();
			}
		}
	}

	private void OnClaimedEvent(bool success)
	{
		freeOfferItem.ClaimedEvent -= OnClaimedEvent;
		UIController.instance.HideLoadingOverlay();
		if (success) {
			if (freeOfferItem.HasClaimedAll ()) {
				// The grid is found before the entry is destroyed; immediate destruction keeps the
				// entry out of the reposition that follows.
				UIGrid grid = GameObjectUtils.FindComponentInParent<UIGrid>(this.transform);
				DestroyImmediate(this.gameObject);
				grid.Reposition();
			} else {
				RefreshReward ();
			}
		}
	}

	private void OnDisable()
	{
		freeOfferItem.ClaimedEvent -= OnClaimedEvent;
	}
}
