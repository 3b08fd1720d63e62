/*
 * Opens the shop menu on a named tab while choosing which menu Back returns to, and relays a
 * refresh event keyed by SKU id to its listeners.
 */
using UnityEngine;
using EventExtension;

public class CoinShopMenu : MenuElement {

	public CurrencyShopTabPanel currencyShopTabPanel;

	public TabbedPanelMenu tabbedPanelMenu
	{
		get
		{
			return this.GetComponent<TabbedPanelMenu>();
		}
	}

	public void Show(string tab, MenuBase prevMenu)
	{
		// A previous menu flagged no-back is closed and skipped. Reopening from this menu reuses
		// its own previous menu, so Back never lands on either of them.
		if (prevMenu != null && prevMenu.noBackFromNextMenu) {
			prevMenu.Deactivate();
			prevMenu = prevMenu.prevMenu;
		}

		if (prevMenu == menuBase) {
			prevMenu = menuBase.prevMenu;
		}

		if (!menuBase.IsActive()) {
			menuBase.Activate (prevMenu);
		}

		tabbedPanelMenu.SelectTab(tab);
	}

	public void ShowCurrencyTab(ResourceType resourceType, MenuBase prevMenu)
	{
		Show("Currency", prevMenu);
		// Only gold scrolls to a matching entry; any other resource type goes to the top.
		if(resourceType == ResourceType.Gold){
			currencyShopTabPanel.ScrollToResourceType (resourceType);
		}else{
			currencyShopTabPanel.ScrollToTop();
		}
	}

	public void ShowFreeTab(MenuBase prevMenu)
	{
		Show("Free", prevMenu);
	}

	public event System.Action<string> CashRefreshUI;
	public void RefreshUI(string skuId){
		CashRefreshUI.Fire (skuId);
	}
}
