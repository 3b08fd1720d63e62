/*
 * Description with no XML fields of its own, whose only job is creating a
 * SupportCharacterWithLevelAchievement bound to itself and the manager.
 */
using Item;
using Requirements;
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class SupportCharacterWithLevelAchievementDescription : AchievementDescription
	{
		public SupportCharacterWithLevelAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new SupportCharacterWithLevelAchievement(this, achievementManager);
		}
	}
}
