/// <summary>
/// Back button that closes the support character and penguin selection menus while the achievement
/// menu is active; otherwise the default back behaviour runs.
/// </summary>
public class SupportCharacterBackButton : MenuBackButton {
    void OnClick() {
        // 因为成就菜单的小帮手入口要打开小帮手菜单，导致返回按键要特殊处理
        if (Menus.instance.AchievementMenu.gameObject.activeSelf) {
            Menus.instance.supportCharacterMenu.menuBase.Deactivate();
            Menus.instance.penguinSelectionMenu.menuBase.Deactivate();
        } else {
            base.OnClick();
        }
    }
}
