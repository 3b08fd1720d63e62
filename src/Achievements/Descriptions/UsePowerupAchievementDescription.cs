/*
 * Achievement description naming a powerup by id and, optionally, by type name; it creates a
 * UserPowerupAchievement that counts uses matching either.
 */
using System.Xml.Linq;
using Achievements;
using Item;
using Powerups;
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class UsePowerupAchievementDescription : AchievementDescription
	{
		public UsePowerupAchievementDescription()
		{
		}

		public int powerupId;
		public string powerupDescriptionType;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			powerupId = ParseIntXmlAttribute(element, "powerupId", 0);
			// Null is passed as the fallback; the achievement skips type matching whenever this
			// field is null.
			powerupDescriptionType = ParseStringXmlAttribute(element, "powerupDescriptionType", null);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new UserPowerupAchievement(this, achievementManager);
		}
	}
}
