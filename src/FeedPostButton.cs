/*
 * Finds the enclosing FeedPostMenu and asks it to post the feed.
 */
using UnityEngine;

public class FeedPostButton : MenuElement
{	
	private void OnClick()
	{
		FeedPostMenu feedPostMenu = Utils.GameObjectUtils.FindComponentInParent<FeedPostMenu>(transform);
		feedPostMenu.TryPostFeed();
	}
}
