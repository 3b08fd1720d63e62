/*
 * Opens the coin shop on the configured tab, with the active menu as the Back target.
 */
using UnityEngine;

using Utils;

public class OpenCoinShopButton : MenuElement {

	public ResourceType resourceType;
	public string tab = "Currency";
	
	public void OnClick()
	{
		MenuBase prevMenu = uiController.GetActiveMenu();
		// Does nothing when the active menu forbids going back; from the shop itself, no Back
		// target is passed.
		if (prevMenu == null || !prevMenu.noBackFromNextMenu) {
			if (prevMenu == Menus.instance.coinShopMenu.menuBase) {
				prevMenu = null;
			}
			Menus.instance.coinShopMenu.Show (tab, prevMenu);
		}

	}
}
