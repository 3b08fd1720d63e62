/*
 * Description with no extra XML fields, whose only job is creating a PickuplessAchievement bound
 * to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class PickuplessAchievementDescription : AchievementDescription
	{
		public PickuplessAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new PickuplessAchievement(this, achievementManager);
		}
	}
}
