/// <summary>
/// Opens the coin shop on its gems tab.
/// </summary>
public class MerchandisingCashShopButton : MenuElement {
    public void OnClick() {
        Menus.instance.coinShopMenu.ShowCurrencyTab(ResourceType.Gems, menuBase);
    }
}
