/*
 * Description with no extra XML fields, whose only job is creating a
 * CollectIngamePowerupAchievement bound to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class CollectIngamePowerupAchievementDescription : AchievementDescription
	{
		public CollectIngamePowerupAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CollectIngamePowerupAchievement(this, achievementManager);
		}
	}
}
