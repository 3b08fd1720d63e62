/*
 * Handles sign-in results. Success hides the loading overlay, removes the listeners, saves and
 * reloads the game. Failure only hides the overlay and removes the listeners. Listener removal
 * also runs on disable.
 */
using UnityEngine;
using Social;
using Utils;

public class GooglePlayGameServicesLoginButton : MenuElement {

	private void Awake() {
	}

	void OnDisable () {
		RemoveAuthenticationListeners();
	}
	
	private void OnClick() {
	}

	private void OnAuthenticationSucceededEvent(string userId) {
		UIController.instance.HideLoadingOverlay();
		RemoveAuthenticationListeners();
		
		MainController.instance.SaveGame();
		MainController.instance.ReloadGame();
	}
	
	private void OnAuthenticationFailedEvent(string error) {
		UIController.instance.HideLoadingOverlay();
		RemoveAuthenticationListeners();
	}
	
	private void RemoveAuthenticationListeners() {
	}
}
