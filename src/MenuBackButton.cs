/// <summary>
/// Closes the menu it is on and goes back to the menu that one was opened from.
/// </summary>
public class MenuBackButton : MenuElement {
	public virtual void OnClick() {
		menuBase.BackToPreviousMenu();
	}
}
