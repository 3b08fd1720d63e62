using UnityEngine;
using Utils;

/// <summary>
/// Represents the menu element the player can tap to get an extra life by watching a video.
/// </summary>
public class ExtraLifePopupMenuBuyButtonSeeMovie : MenuElement {
  
  void OnClick() {
    // Ignore taps while more than one finger touches the screen
    if (Input.touchCount >1)
    	return;
		// With no connection the video flow is not started and an alert is shown.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Menus.instance.infoAlert.Show(LocalizationUtils.Get("ConnectionFailedPleaseTryAgainLater"), LocalizationUtils.Get("OK"));
			return;
		}
		Menus.instance.resourcePanel.SetActive(false);
		// Sets the flag that requests the video reward; the resource panel is hidden first.
		AlvaraHelper.GetLife = true;
  }
}
