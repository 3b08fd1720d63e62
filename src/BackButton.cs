/*
 * Ends the tutorial from a menu button. A click clears the stored tutorial flag and tells
 * listeners the player went back home. It then opens the booster selection menu, presses that
 * menu's play button in code, and reports a statistics event.
 */
using UnityEngine;
using System.Collections;

public class BackButton : MenuElement {
	public bool showConfirmation = false; //whether or not to show confirmation screen when clicked on
	public bool isGameover = false;
	public bool lastTutorial = false;
	public void OnClick () {
		OnConfirmed(true);

		AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_DONE_NEWPLAYER_BUTTON);
	}

	private IEnumerator CompleteTutorial() {
		yield return new WaitForEndOfFrame();
		MainGame.instance.CompleteTutorial(true);
		gameObject.SetActive (false);
	}
	
	private void OnConfirmed(bool confirmed) {
		if (confirmed) {
			Prefs.SetValue("tutorial", false);
			GameEventManager.instance.NotifyBackHome ();
			Menus.instance.boosterSelectionMenu.menuBase.Activate ();
			// FindChild returns null if the menu has no direct child named PlayButton, and calling
			// GetComponent on that null throws.
			StartButton startBtn = Menus.instance.boosterSelectionMenu.transform.FindChild ("PlayButton").GetComponent<StartButton> ();
			startBtn.OnClick ();
		}
	}
}
