/// <summary>
/// Activates the coin doubler popup when clicked.
/// </summary>
public class MerchandisingCoinDoublerButton : MenuElement {
    public void OnClick() {
        Menus.instance.coinDoublerPopup.menuBase.Activate();
    }
}
