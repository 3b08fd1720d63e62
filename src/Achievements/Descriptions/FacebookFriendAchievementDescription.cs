/*
 * Description with no extra XML fields, whose only job is creating the matching friend achievement
 * bound to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class FacebookFriendAchievementDescription : AchievementDescription
	{
		public FacebookFriendAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new FacebookFriendAchievement(this, achievementManager);
		}
	}
}
