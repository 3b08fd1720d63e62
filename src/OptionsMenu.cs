using System;
using EventExtension;

/// <summary>
/// The options menu.  A running game listens to enableEvent and disableEvent to pause while the
/// menu is open.
/// </summary>
public class OptionsMenu : MenuElement {
	public event Action enableEvent;
	public event Action disableEvent;

	private void OnEnable() {
		enableEvent.Fire();
	}

	private void OnDisable() {
		disableEvent.Fire();
	}
}
