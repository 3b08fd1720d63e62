using System;
using EventExtension;

/// <summary>
/// Asks the player a yes/no question.  The menu's confirm and cancel buttons call Confirm and
/// Cancel, which close it and then tell the caller the answer.
/// </summary>
public class GeneralConfirmMenu : MenuElement {
	public UILabel label;

	private Action<bool> onAnswered;

	public void Show(string text, Action<bool> onAnswered) {
		label.text = text;
		this.onAnswered = onAnswered;
		menuBase.Activate();
	}

	public void Confirm() {
		Answer(true);
	}

	public void Cancel() {
		Answer(false);
	}

	/// <summary>
	/// The menu is closed before the caller hears the answer, so the caller can open another menu
	/// at once; each question is answered once.
	/// </summary>
	private void Answer(bool confirmed) {
		Action<bool> answered = onAnswered;
		onAnswered = null;
		menuBase.Deactivate();
		answered.Fire(confirmed);
	}
}
