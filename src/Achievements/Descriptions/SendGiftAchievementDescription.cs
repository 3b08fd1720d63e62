/*
 * Description with no extra XML fields, whose only job is creating a SendGiftAchievement bound to
 * itself and the manager.
 */
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class SendGiftAchievementDescription : AchievementDescription
	{
		public SendGiftAchievementDescription()
		{
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new SendGiftAchievement(this, achievementManager);
		}
	}
}
