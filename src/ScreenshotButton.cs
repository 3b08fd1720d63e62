using System.Collections;
using UnityEngine;

public class ScreenshotButton : MenuElement
{
    private GameOverMenu _gameOverMenu;
    public GameOverMenu gameOverMenu
	{
		get
		{
			if (_gameOverMenu == null)
			{
				// Looked up lazily and cached; it is looked up again if the cached menu is
				// destroyed.
				_gameOverMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<GameOverMenu>(transform);
			}
			return _gameOverMenu;
		}
	}
	public ScreenshotButton() {}
        
    public void OnClick()
    {
        if (enabled)
        {
        }
    }

    /// <summary>
    /// Disables the button and its click sound while the capture runs, so repeated taps do not
    /// start a second capture.
    /// </summary>
    private IEnumerator ShowShareSheet()
    {
        enabled = false;
        UIButtonSound buttonSound = GetComponent<UIButtonSound>();
        if (buttonSound != null)
        {
            buttonSound.enabled = false;
        }

        // The capture runs on MainGame so it continues even if this button is destroyed during it.
        yield return MainGame.instance.StartCoroutine(gameOverMenu.CaptureScreenShotFile());

        //the game over menu has been destroyed because we navigated to the share menu
        if (gameOverMenu != null)
        {
            // Re-enabled, with its click sound, only while the game over menu still exists.
            enabled = true;
            if (buttonSound != null)
            {
                buttonSound.enabled = true;
            }
        }
    }

    private string CreateDefaultCaption()
    {
        // The "distance" replacement must be set before Get so the caption includes the floored
        // run distance.
        Utils.LocalizationUtils.SetReplacementText("distance", Mathf.FloorToInt(MainGame.instance.distance).ToString());
        return Utils.LocalizationUtils.Get("Default Facebook Caption");
    }
}
