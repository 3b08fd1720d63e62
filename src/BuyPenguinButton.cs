/*
 * Buy button for one penguin. SetPenguinDescription stores the penguin, fills in its price and,
 * for time-limited penguins, shows the last day it can be bought. A click on a penguin the player
 * does not own either buys it or opens the first menu for a missing resource. After a purchase it
 * reports the event and tells the enclosing PenguinSelectionMenu that the penguin was unlocked. A
 * click on an owned penguin does nothing.
 */
using System;
using UnityEngine;

public class BuyPenguinButton : MenuElement
{
	public UILabel costLabel;
	public Transform costIconContainer;
	public UILabel timeLimitedLabel;
	public GameObject timeLimitedLabelContainer;

	private PenguinDescription penguinDescription;
	
	public void SetPenguinDescription(PenguinDescription penguinDescription)
	{
		this.penguinDescription = penguinDescription;
		MenuUtils.SetPrice(penguinDescription, costIconContainer, costLabel);
		RefreshTimeLimitedLabel();
	}
	
	private void RefreshTimeLimitedLabel()
	{
		// Does nothing until a description has been set, or when no label is assigned.
		if(timeLimitedLabel != null && penguinDescription != null)
		{
			if(penguinDescription.IsTimeLimited())
			{
				timeLimitedLabelContainer.SetActive(true);
				// Shows the day before the shop expiry date. For example, an expiry on the 10th is
				// shown as the 9th. GetDateString runs first and sets its own replacements, then
				// "date" is set before the final text is fetched.
				Utils.LocalizationUtils.SetReplacementText("date",GetDateString(penguinDescription.GetShopExpireDate(DateTime.Now).AddDays(-1)));
				timeLimitedLabel.text = Utils.LocalizationUtils.Get("OnlyAvailableUntilDate");
	   		}else
	   		{
	   			timeLimitedLabelContainer.SetActive(false);
	   		}
		}
	}
	
	private string GetDateString(System.DateTime date)
	{
		// The month name comes from a key built from the month number, so March uses "Month3".
		Utils.LocalizationUtils.SetReplacementText("month",Utils.LocalizationUtils.Get("Month"+date.Month));
		Utils.LocalizationUtils.SetReplacementText("day",date.Day.ToString());
		return Utils.LocalizationUtils.Get("Date");
	}
	
	public void OnClick()
	{
		if(!MainController.instance.localPlayer.OwnsItem(penguinDescription,1))
		{
			if (MainController.instance.localPlayer.CanAffordItem(penguinDescription))
			{
			    MainController.instance.localPlayer.PurchaseItem(penguinDescription, new SpendEventSource(SpendEventSourceType.Others));
				GameEventManager.instance.NotifyPurchasedPenguin(penguinDescription);
				PenguinSelectionMenu penguinSelectionMenu = Utils.GameObjectUtils.FindComponentInParent<PenguinSelectionMenu>(transform);
				// Sent as a message, so the clothing menu on the same object (CustomizationMenu) hears it too.
				penguinSelectionMenu.SendMessage("OnPenguinUnlocked", penguinDescription);
			}
			else
			{
				penguinDescription.cost.GotoFirstNotEnoughMenu(menuBase);
			}
		}
	}
}
