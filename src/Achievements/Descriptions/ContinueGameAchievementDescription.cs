/*
 * Achievement description that adds a continuePowerupId read from XML and creates a
 * ContinueGameAchievement bound to itself and the given manager.
 */
using System.Xml.Linq;
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class ContinueGameAchievementDescription : AchievementDescription
	{
		public ContinueGameAchievementDescription()
		{
		}

		public int continuePowerupId;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Base fields are parsed first; 0 is passed as the fallback value for
			// continuePowerupId.
			continuePowerupId = ParseIntXmlAttribute(element, "continuePowerupId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new ContinueGameAchievement(this, achievementManager);
		}
	}
}
