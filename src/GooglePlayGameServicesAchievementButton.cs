/*
 * Opens the social platform's achievements screen when clicked.
 */
using UnityEngine;
using Social;

public class GooglePlayGameServicesAchievementButton : MenuElement {

	private void OnClick() {
		MainController.instance.socialPlatformManager.ShowAchievementsUI();
	}
}
