/*
 * Description with no extra XML fields, whose only job is creating a ReceiveGiftAchievement bound
 * to itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class ReceiveGiftAchievementDescription : AchievementDescription
	{
		public ReceiveGiftAchievementDescription()
		{
		}
		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new ReceiveGiftAchievement(this, achievementManager);
		}
	}
}
