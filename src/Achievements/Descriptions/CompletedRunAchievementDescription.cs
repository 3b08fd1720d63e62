/*
 * Description with no extra XML fields, whose only job is creating a CompletedRunAchievement bound
 * to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class CompletedRunAchievementDescription : AchievementDescription
	{
		public CompletedRunAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CompletedRunAchievement(this, achievementManager);
		}
	}
}
