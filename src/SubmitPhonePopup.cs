/// <summary>
/// The popup where the player leaves a phone number to be reached about a prize (shown after a
/// long enough run while the phone event lasts, and for a lucky-wheel prize).
/// </summary>
public class SubmitPhonePopup : MenuElement {
	public SubmitPhone submitPhone;

	public void Show() {
		menuBase.Activate();
	}
}
