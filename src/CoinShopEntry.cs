/*
 * Shows one coin pack in the shop and buys it with in-game currency. SetCoinPackDescription fills
 * the labels, price and icon from the pack and keeps the pack for the click handlers. A click
 * checks affordability first. An affordable pack opens the confirm menu with OnConfirm as its
 * callback; otherwise the player is sent to the menu for the first resource they lack.
 */
using UnityEngine;
using Utils;

public class CoinShopEntry : MenuElement {
	public Transform costIconContainer;
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel costLabel;
	public Transform iconContainer;
	public UISprite bgSprite;
	public GameObject descriptionPanel;

	public CoinPackDescription coinPackDescription;

	public void SetCoinPackDescription(CoinPackDescription coinPackDescription)
	{
		this.coinPackDescription = coinPackDescription;

		// The name label shows the pack's amount as a plain number, not a localized name.
		nameLabel.text = coinPackDescription.GetAmount().ToString();

		if (descriptionPanel != null) {
			// A null description text hides the whole panel; the label is filled only when it
			// exists.
			if (coinPackDescription.descriptionText != null) {
				descriptionPanel.SetActive (true);
				if (descriptionLabel != null) {
					descriptionLabel.text = LocalizationUtils.Get (coinPackDescription.descriptionText);
				}
			} else {
				descriptionPanel.SetActive (false);
			}
		}
			
		MenuUtils.SetPrice(coinPackDescription, costIconContainer, costLabel);

		GameObjectUtils.DestroyAllChildren(iconContainer);
		coinPackDescription.CreateIcon(iconContainer);

		// Keeps the prefab's background sprite when the pack names none.
		if (coinPackDescription.bgSprite != null) {
			bgSprite.spriteName = coinPackDescription.bgSprite;
		}
	}

	private void OnClick()
	{
		if (coinPackDescription.cost.CanAfford(MainController.instance.localPlayer)) {
			Menus.instance.purchaseConfirmMenu.Show(coinPackDescription, OnConfirm);
		} else {
			coinPackDescription.cost.GotoFirstNotEnoughMenu(menuBase);
		}
	}

	private void OnConfirm(bool confirmed)
	{
		if (confirmed)
		if (coinPackDescription.cost.TryDeductFromPlayer(MainController.instance.localPlayer, new SpendEventSource(SpendEventSourceType.Gold))) {
			coinPackDescription.TryConsume(MainController.instance.localPlayer, 1, new EarnEventSource(EarnEventSourceType.Purchased));
			GameEventManager.instance.NotifyCoinPurchased(coinPackDescription);

			Menus.instance.purchaseFinishedMenu.Show(coinPackDescription);
		}
	}
}
