/*
 * Opens the social platform's leaderboard screen when clicked.
 */
using UnityEngine;
using Social;

public class GooglePlayGameServicesLeaderboardButton : MenuElement {
	
	private void OnClick() {
		MainController.instance.socialPlatformManager.ShowLeaderboardUI();
	}
}
