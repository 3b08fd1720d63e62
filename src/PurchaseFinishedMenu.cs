using Utils;

/// <summary>
/// Tells the player what they have just got.
/// </summary>
public class PurchaseFinishedMenu : MenuElement {
	public UILabel label;

	public void Show(string text) {
		label.text = text;
		menuBase.Activate();
	}

	/// <summary>
	/// Item names are localization keys.
	/// </summary>
	public void Show(ItemDescription itemDescription) {
		Show(LocalizationUtils.Get(itemDescription.name));
	}

	public void Show(IAPDescription iapDescription) {
		Show(LocalizationUtils.Get(iapDescription.name));
	}

	/// <summary>
	/// A paused run does not resume while this menu is open (see MainGame and AlvaraHelper's
	/// purchase callback), so closing it resumes the run unless another such menu is open.
	/// </summary>
	private void OnDisable() {
		if (MainGame.instance != null && MainGame.instance.gamePaused) {
			MainGame.instance.MenusResumePausedGameCountDown();
		}
	}
}
