/*
 * Achievement description that adds a challengeId read from XML and creates a
 * CompleteChallengeAchievement bound to itself and the given manager.
 */
using System.Xml.Linq;
using Achievements.Descriptions;

namespace Achievements.Descriptions
{
	public class CompleteChallengeAchievementDescription : AchievementDescription
	{
		public CompleteChallengeAchievementDescription()
		{
		}

		public int challengeId;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			// Base fields are parsed first; 0 is passed as the fallback value for challengeId.
			challengeId = ParseIntXmlAttribute(element, "challengeId", 0);
		}

		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new CompleteChallengeAchievement(this, achievementManager);
		}
	}
}
