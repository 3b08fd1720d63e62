/*
 * Achievement description that adds a level read from XML and creates a LevelUpPenguinAchievement
 * bound to itself and the given manager.
 */
using System.Xml.Linq;
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class LevelUpPenguinAchievementDescription : AchievementDescription
	{
		public LevelUpPenguinAchievementDescription()
		{
		}

		public int level;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Base fields are parsed first; 0 is passed as the fallback value for level.
			level = ParseIntXmlAttribute(element, "level", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new LevelUpPenguinAchievement(this, achievementManager);
		}
	}
}
