using UnityEngine;
using Utils;

/// <summary>
/// Manages the potential confirm steps involved with going back to the player selection screen.
/// </summary>
public class BackToPlayerSelectionButton : MenuElement {

  /// <summary>
  /// Indicates whether to show a confirmation window when back is pressed.
  /// </summary>
  public bool showConfirmation = false;
  
  /// <summary>
  /// Called when the instance is clicked.
  /// </summary>
  public void OnClick() {
    // Without confirmation, navigation happens immediately.
    if (showConfirmation) {
      Menus.instance.generalConfirmMenu.Show(LocalizationUtils.Get("BackToMenuConfirmation"), 
                                       OnConfirmed);
    } else {
      OnConfirmed(true);
    }
  }
  
  /// <summary>
  /// Called when the confirm menu for going back to the player selection screen is confirmed.
  /// </summary>
  private void OnConfirmed(bool confirmed) {
    // A declined confirmation does nothing.
    if (confirmed) {
		GameEventManager.instance.NotifyBackHome();
		BradevioMainController.instance.SetRootScene("Scenes/PlayerSelectionScene");
		if(menuBase != null){
			// The index is set before going back to the previous menu.
			Menus.instance.showName.index = 100;
			menuBase.BackToPreviousMenu();
		}
    }
  }
}
