using System;
using EventExtension;
using UnityEngine;

/// <summary>
/// Static front over the Twitter plugin. The plugin is not in this build, so Twitter is not
/// supported: nobody is logged in, a login fails and a tweet sheet closes without a tweet.
/// </summary>
public static class TwitterAccess
{
	public static event Action twitterLogin;

	public static event Action<string> twitterLoginFailed;

	public static event Action<bool> tweetSheetCompleted;

	public static bool IsSupported()
	{
		return false;
	}

	public static bool IsLoggedIn()
	{
		return false;
	}

	public static bool IsTweetSheetSupported()
	{
		return false;
	}

	public static bool CanUserTweet()
	{
		return false;
	}

	/// <summary>
	/// Ends in twitterLogin or twitterLoginFailed.
	/// </summary>
	public static void ShowOauthLoginDialog()
	{
		twitterLoginFailed.Fire("Twitter is not supported");
	}

	public static void PostStatusUpdate(string status, Texture2D image)
	{
	}

	/// <summary>
	/// Ends in tweetSheetCompleted, telling whether a tweet was sent.
	/// </summary>
	public static void ShowTweetComposer(string message, string imagePath, string link)
	{
		tweetSheetCompleted.Fire(false);
	}
}
