/// <summary>
/// Forwards a click to the enclosing SupportCharacterPopup's share handler.
/// </summary>
public class SupportCharacterUnlockedPopupShareButton : MenuElement {
	void OnClick() {
		SupportCharacterPopup supportCharacterPopup = Utils.GameObjectUtils.FindComponentInParent<SupportCharacterPopup>(transform);
        supportCharacterPopup.OnShareButtonClicked();
	}
}
