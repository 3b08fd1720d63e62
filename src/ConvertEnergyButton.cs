/*
 * Turns the player's friend energy into energy for the penguin selected in the selection scene. On
 * enable, the message depends on whether any friend energy is left, and the cost label shows that
 * amount. A click converts the energy and closes the menu; with no friend energy it opens the
 * send-requests menu for gifts instead.
 */
using UnityEngine;

public class ConvertEnergyButton : MenuElement
{
	public UILabel descriptionLabel;
	public UILabel costLabel;
	
	private void OnEnable()
	{
		if(MainController.instance.localPlayer.friendEnergy > 0)
		{
			descriptionLabel.text = Utils.LocalizationUtils.Get("RefillConvertMessage");
		}else
		{
			descriptionLabel.text = Utils.LocalizationUtils.Get("EmptyConvertMessage");
		}
		costLabel.text = MainController.instance.localPlayer.friendEnergy.ToString();
	}
	
	private void OnClick()
	{
		if(MainController.instance.localPlayer.friendEnergy > 0)
		{
			PenguinItem penguinItem = MainController.instance.localPlayer.FindItem(PlayerSelectionScene.instance.selectedPenguinDescription) as PenguinItem;
	        penguinItem.ConvertFriendEnergy(MainController.instance.localPlayer);
	        menuBase.Deactivate();
		}
		else
		{
			Menus.instance.sendRequestsMenu.Show(ItemMiscIDs.ANY_GIFT, menuBase);
		}
	}
}
