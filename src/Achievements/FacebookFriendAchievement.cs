using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Takes the number of friends on the social platform as achievementValue, each time the
	/// friends are loaded.
	/// </summary>
	public class FacebookFriendAchievement : Achievement
	{
		public FacebookFriendAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			Social.SocialPlatformManager socialPlatformManager = MainController.instance.socialPlatformManager;
			socialPlatformManager.friendsLoadedEvent += OnFriendsLoadedEvent;
			// Friends loaded before listening still count.
			if (socialPlatformManager.isFriendsLoaded)
			{
				OnFriendsLoadedEvent(true);
			}
		}

		public override void RemoveListeners()
		{
			MainController.instance.socialPlatformManager.friendsLoadedEvent -= OnFriendsLoadedEvent;
		}

		public void OnFriendsLoadedEvent(bool success)
		{
			if (success)
			{
				TryReportProgress(MainController.instance.socialPlatformManager.localGameUser.friends.Count);
			}
		}
	}
}
