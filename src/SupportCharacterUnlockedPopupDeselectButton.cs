/// <summary>
/// Clears the local player's selected support character when clicked.
/// </summary>
public class SupportCharacterUnlockedPopupDeselectButton : MenuElement {
	public bool deselect = false;

	void OnClick() {
		MainController.instance.localPlayer.selectedSupportCharacter = null;
	}
}
