/// <summary>
/// Opens the coin shop on its free offers tab.
/// </summary>
public class MerchandisingFreeOfferButton : MenuElement {
    public void OnClick() {
        Menus.instance.coinShopMenu.ShowFreeTab(menuBase);
    }
}
