/*
 * Tapping starts a coroutine that makes the enclosing GameOverMenu write its screenshot file,
 * which that menu does at most once.
 */
using Utils;
using System.Collections;

public class FacebookShareButton : MenuElement {

  private GameOverMenu _gameOverMenu;

  /// <summary>
  /// Looked up in this object or its parents on first use and cached; it stays null if none has a
  /// GameOverMenu.
  /// </summary>
  public GameOverMenu gameOverMenu {
    get {
      if (_gameOverMenu == null) {
        _gameOverMenu = GameObjectUtils.FindComponentInSelfAndParent<GameOverMenu>(transform);
      }
      return _gameOverMenu;
    }
  }

  void OnClick() {
    // Runs on MainController, so the coroutine keeps going even if this button's object is
    // disabled.
    MainController.instance.StartCoroutine(ShowFacebookComposer());
  }
  
  IEnumerator ShowFacebookComposer() {
    yield return MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShotFile());
  }
  
  void OnFacebookComposerCompletedEvent(bool success) {
  }

  private IEnumerator ShowShareMenu() {
    yield return MainController.instance.StartCoroutine(gameOverMenu.RenderScreenshot());
		Menus.instance.facebookShareMenu.Show(gameOverMenu);
		Menus.instance.facebookShareMenu.SetRender(gameOverMenu.renderedTexture);
		Menus.instance.facebookShareMenu.SetDefaultCaption(LocalizationUtils.Get("Say something..."));
		Menus.instance.facebookShareMenu.SetCaption(null);
  }
}
