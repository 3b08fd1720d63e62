/*
 * Description with no extra XML fields, whose only job is creating a ScoreAchievement bound to
 * itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class ScoreAchievementDescription : AchievementDescription
	{
		public ScoreAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new ScoreAchievement(this, achievementManager);
		}
	}
}
