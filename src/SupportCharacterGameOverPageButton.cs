/// <summary>
/// When gotoMenu is set, sends a tracking event. It then activates gotoMenu if there is no
/// menuBase, or otherwise shows the support character menu with the controller's active menu as the
/// previous menu.
/// </summary>
public class SupportCharacterGameOverPageButton : MenuElement {
	public MenuBase gotoMenu;
	public bool hideCurrentMenu = true;

    public void OnClick() {
        if (gotoMenu != null) {
			//跳转到小帮手界面添加埋点。
    		GameEventManager.instance.NotifyGotoHelperGameover();
    		
            MenuBase currMenu = null;
            if (uiController != null) {
                currMenu = uiController.GetActiveMenu();
            }

			if (menuBase == null) {
				gotoMenu.Activate();
			} else {
	            Menus.instance.supportCharacterMenu.Show(currMenu);
			}
        }
    }
}
