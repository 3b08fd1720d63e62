/*
 * Achievement description that adds the target penguinId read from XML and creates an
 * UnlockPenguinAchievement, which compares item ids against it.
 */
using System.Xml.Linq;
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class UnlockPenguinAchievementDescription : AchievementDescription
	{
		public UnlockPenguinAchievementDescription()
		{
		}

		public int penguinId;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Base fields are parsed first; 0 is passed as the fallback value for penguinId.
			penguinId = ParseIntXmlAttribute(element, "penguinId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new UnlockPenguinAchievement(this, achievementManager);
		}
	}
}
