/*
 * Achievement description that adds a penguinId read from its XML element and creates an
 * AccumulatedDistanceAchievement bound to itself and the given manager.
 */
using Achievements.Descriptions;
using System.Xml.Linq;

namespace Achievements.Descriptions
{
	public class AccumulatedDistanceAchievementDescription : AchievementDescription
	{
		public AccumulatedDistanceAchievementDescription()
		{
		}

		public int penguinId;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Base fields are parsed first; 0 is passed as the fallback value for penguinId.
			this.penguinId = ParseIntXmlAttribute(element, "penguinId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new AccumulatedDistanceAchievement(this, achievementManager);
		}
	}
}
