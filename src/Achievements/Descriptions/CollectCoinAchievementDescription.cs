/*
 * Description with no XML fields of its own, whose only job is creating a CollectCoinAchievement
 * bound to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class CollectCoinAchievementDescription : AchievementDescription
	{
		public CollectCoinAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CollectCoinAchievement(this, achievementManager);
		}
	}
}
