/*
 * Opens the coin shop on a currency tab: gems by default, or the missing resource of an enclosing
 * NotEnoughResourcePopup, together with this menu's previous menu. It reports a no-money event and
 * closes its own menu first.
 */
using UnityEngine;

public class OpenResourceMenuButton : MenuElement
{	
	private void OnClick()
	{ 
		MenuBase prevMenu = null;
	
		ResourceType type = ResourceType.Gems;

		NotEnoughResourcePopup popup = Utils.GameObjectUtils.FindComponentInSelfAndParent<NotEnoughResourcePopup>(transform);

		if(popup != null)
		{
			type = popup.resourceType;
			prevMenu = menuBase.prevMenu; 
		}

		GameEventManager.instance.NotifyNoMoney();
		menuBase.Deactivate();
		Menus.instance.coinShopMenu.ShowCurrencyTab(type, prevMenu);
	}
}
