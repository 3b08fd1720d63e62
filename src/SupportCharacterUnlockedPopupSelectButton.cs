public class SupportCharacterUnlockedPopupSelectButton : MenuElement {
    /// <summary>
    /// Equips the helper from the enclosing SupportCharacterPopup, which must exist above this
    /// button. With iHelpSpriteCount below 1, "CT" closes the begin panel and other packageType
    /// values open HelpSpritePopup. Otherwise the begin panel is closed.
    /// </summary>
    void OnClick() {
        // 购买小帮手之后直接装备
        if (MainController.instance.localPlayer.iHelpSpriteCount < 1) {
            if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT) {
                if(Menus.instance.beginPanel != null && Menus.instance.beginPanel.gameObject.activeSelf){//关闭开始界面
                    Menus.instance.beginPanel.gameObject.SetActive(false);
                }
            } else {
                Menus.instance.HelpSpritePopup.Activate();//显示精灵界面
            }
        }else {
            if(Menus.instance.beginPanel != null && Menus.instance.beginPanel.gameObject.activeSelf) {//关闭开始界面
                Menus.instance.beginPanel.gameObject.SetActive(false);
            }
        }
        SupportCharacterPopup supportCharacterPopup = Utils.GameObjectUtils.FindComponentInParent<SupportCharacterPopup>(transform);
        supportCharacterPopup.OnSelectButtonClicked();//装备帮手点击事件

        // Refreshes the selection menu's helper button so it shows the new choice.
        if (Menus.instance.penguinSelectionMenu != null) {
            SupportCharacterButton supportCharacterButton = Menus.instance.penguinSelectionMenu.GetComponentInChildren<SupportCharacterButton>();
            if (supportCharacterButton != null) {
                supportCharacterButton.Refresh();
            }
        }
    }
}
