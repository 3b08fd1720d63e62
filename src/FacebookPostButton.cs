using UnityEngine;
using System.Collections;

public class FacebookPostButton : MenuElement {

  /// <summary>
  /// The share menu instance that this button will trigger the facebook post when pressed.
  /// This gets set at start from the menu element's parent's monobehaviour gameobject.
  /// </summary>
  private ShareMenu shareMenu;

	// Use this for initialization
	void Start () {
    shareMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<ShareMenu>(transform);
	}
	
	void OnClick() {
    // Runs on the main controller so the coroutine continues after this menu is left on the next
    // line.
    MainController.instance.StartCoroutine(PostScreenshot());
    menuBase.BackToPreviousMenu();
  }
  
  IEnumerator PostScreenshot() {
    yield return MainController.instance.StartCoroutine(shareMenu.WaitUntilScreenshotTextureExists());
		// Reports the share only after the screenshot texture exists.
		GameEventManager.instance.NotifyFacebookShare ("End Score");
  }
}
