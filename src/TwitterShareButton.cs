/*
 * Twitter sharing from the game over screen, hidden where Twitter isn't supported. A click opens
 * the native tweet composer with a captured screenshot file when it can. Otherwise it renders a
 * screenshot into the share menu with a default caption. In both paths the screenshot coroutine
 * finishes before the next step starts.
 */
using System.Collections;
using UnityEngine;

public class TwitterShareButton : MenuElement
{
	private GameOverMenu _gameOverMenu;
	public GameOverMenu gameOverMenu
	{
		get
		{
			// The menu is looked up lazily and cached; the lookup runs again while it is null.
			if (_gameOverMenu == null)
			{
				_gameOverMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<GameOverMenu>(transform);
			}
			return _gameOverMenu;
		}
	}
		
	public TwitterShareButton() {}
	
	void Start()
	{
		gameObject.SetActive(TwitterAccess.IsSupported());
	}
	
	void OnClick()
	{
		if (TwitterAccess.IsTweetSheetSupported() && TwitterAccess.CanUserTweet())
		{
			MainController.instance.StartCoroutine(ShowTweetComposer());
		}
		else
		{
			MainController.instance.StartCoroutine(ShowShareMenu());
		}
	}
	
	private IEnumerator ShowTweetComposer()
	{
		yield return MainController.instance.StartCoroutine(gameOverMenu.CaptureScreenShotFile());

		// Removing before adding keeps a single handler across repeated clicks; the handler
		// removes itself when the sheet completes.
		TwitterAccess.tweetSheetCompleted -= OnTweetSheetCompleted;
		TwitterAccess.tweetSheetCompleted += OnTweetSheetCompleted;
		TwitterAccess.ShowTweetComposer(CreateDefaultCaption(), gameOverMenu.screenshotPath, Utils.LocalizationUtils.Get("TwitterPostAttachedURL"));
	}

	private void OnTweetSheetCompleted(bool success)
	{
		TwitterAccess.tweetSheetCompleted -= OnTweetSheetCompleted;
	}

	private IEnumerator ShowShareMenu()
	{
		yield return MainController.instance.StartCoroutine(gameOverMenu.RenderScreenshot());

		Menus.instance.twitterShareMenu.Show(gameOverMenu);
		Menus.instance.twitterShareMenu.SetRender(gameOverMenu.renderedTexture);
		Menus.instance.twitterShareMenu.SetCaption(CreateDefaultCaption());
	}
	
	private string CreateDefaultCaption()
	{
		// The score, rounded down, fills the points placeholder.
		Utils.LocalizationUtils.SetReplacementText("points", Mathf.FloorToInt(MainGame.instance.score).ToString());
		return Utils.LocalizationUtils.Get("Default Twitter Caption");
	}
}
