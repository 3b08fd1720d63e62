/*
 * Buys energy for a penguin. While the selection scene exists it uses that scene's selected
 * penguin; otherwise it uses the player's last selected penguin. On enable it shows the price of
 * the first cost entry. A click opens a purchase confirmation if the player can afford it, or else
 * the first menu for a resource they lack. penguinItem carries the item from the click to
 * OnConfirm.
 */
using UnityEngine;

public class BuyEnergyButton : MenuElement
{
	public Transform costIconContainer;
	public UILabel costLabel;
	private PenguinItem penguinItem;
	
	private void OnEnable()
	{
		if(null != PlayerSelectionScene.instance)
		{
			MenuUtils.SetPrice(PlayerSelectionScene.instance.selectedPenguinDescription.buyEnergyCost.costs[0], costIconContainer, costLabel);
	    }else
	    {
	    	MenuUtils.SetPrice(MainController.instance.localPlayer.lastSelectedPenguin.buyEnergyCost.costs[0], costIconContainer, costLabel);
	    }
		
	}
	
	private void OnDisable()
	{
		penguinItem = null;
	}
	
	private void OnClick()
	{
		if(null != PlayerSelectionScene.instance)
		{
			penguinItem = MainController.instance.localPlayer.FindItem(PlayerSelectionScene.instance.selectedPenguinDescription) as PenguinItem;
	    }else
	    {
	    	penguinItem = MainController.instance.localPlayer.FindItem(MainController.instance.localPlayer.lastSelectedPenguin) as PenguinItem;
	    }
		if (penguinItem.penguinDescription.buyEnergyCost.CanAfford(MainController.instance.localPlayer))
		{	
			string description = Utils.LocalizationUtils.Get(penguinItem.penguinDescription.buyEnergyCost.costs[0].GetDescription(MainController.instance.localPlayer));
			// The "cost" replacement must be set before the confirmation text is fetched, so the
			// text shows the price.
			Utils.LocalizationUtils.SetTempReplacementText("cost",description);
			Menus.instance.purchaseConfirmMenu.Show(Utils.LocalizationUtils.Get("BuyHeartsConfirmation"), OnConfirm);
		}
		else
		{
			penguinItem.penguinDescription.buyEnergyCost.GotoFirstNotEnoughMenu(menuBase);
		}
	}

	private void OnConfirm(bool confirmed)
	{
		if(confirmed && penguinItem.TryToBuyEnergy(MainController.instance.localPlayer))
		{	
			menuBase.Deactivate();
		}
		// Cleared whether the purchase went through, failed, or was declined.
		penguinItem = null;		  
	}
}
