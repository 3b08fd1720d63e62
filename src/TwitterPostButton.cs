/*
 * Posts the share menu's caption and screenshot to Twitter, showing the login dialog first if
 * needed. After posting it returns to the previous menu and reports the share. The login handlers
 * serve one attempt and are removed on success or failure.
 */
using UnityEngine;

public class TwitterPostButton : MenuElement 
{
	private ShareMenu shareMenu;
	
	public TwitterPostButton() {}
		
	void Start()
	{
		// The share menu is looked up on this object or a parent when Start runs.
		shareMenu = Utils.GameObjectUtils.FindComponentInSelfAndParent<ShareMenu>(transform);
	}
		
	void OnClick()
	{
		if (TwitterAccess.IsLoggedIn())
		{
			PostMessage();
		}
		else
		{
			// Handlers are added only when login is needed; OnLogin then posts once.
			TwitterAccess.twitterLoginFailed += OnLoginFailed;
			TwitterAccess.twitterLogin += OnLogin;
			TwitterAccess.ShowOauthLoginDialog();
		}
	}
	
	private void PostMessage()
	{
		TwitterAccess.PostStatusUpdate(shareMenu.GetCaption(), shareMenu.screenshotTexture);
		menuBase.BackToPreviousMenu();
        GameEventManager.instance.NotifyTwitterShare("End Score");
	}
	
	private void OnLogin()
	{
		RemoveLoginEvents();
		PostMessage();
	}
	
	private void OnLoginFailed(string message)
	{
		RemoveLoginEvents();
	}
	
	private void RemoveLoginEvents()
	{
		TwitterAccess.twitterLogin -= OnLogin;
		TwitterAccess.twitterLoginFailed -= OnLoginFailed;
	}
}
