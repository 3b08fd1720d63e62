using UnityEngine;

public class ExtraLifePopupMenuCancelButton : MenuElement {
  
  void OnClick() {
    // Ignore taps while more than one finger touches the screen
    if (Input.touchCount >1)
    	return;
		// Notifies the cancel before the game resumes its end flow.
		GameEventManager.instance.NotifyAutoRebirthCancel();
    menuBase.Deactivate();
    MainGame.instance.OnExtraLifePopupCompleted();
  }
}
