/*
 * Description with no extra XML fields, whose only job is creating a CollideMushroomAchievement
 * bound to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class CollideMushroomAchievementDescription : AchievementDescription
	{
		public CollideMushroomAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CollideMushroomAchievement(this, achievementManager);
		}
	}
}
