/*
 * Description with no extra XML fields, whose only job is creating an
 * OvertakeFriendScoreAchievement bound to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class OvertakeFriendScoreAchievementDescription : AchievementDescription
	{
		public OvertakeFriendScoreAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new OvertakeFriendScoreAchievement(this, achievementManager);
		}
	}
}
