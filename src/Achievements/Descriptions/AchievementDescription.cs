using System.Xml.Linq;

namespace Achievements.Descriptions
{
	/// <summary>
	/// Base of the achievement descriptions: the value that completes the achievement, its id on
	/// the platform's achievement service, and the text key of what it asks. Each subclass creates
	/// the achievement that listens for its events.
	/// </summary>
	public abstract class AchievementDescription : Description
	{
		/// <summary>
		/// The achievement value at which the achievement is complete; must not be 0.
		/// </summary>
		public int completeValue;

		/// <summary>
		/// The achievement's id on the platform's achievement service.
		/// </summary>
		public int serverId;

		/// <summary>
		/// Text key of what the achievement asks for.
		/// </summary>
		public string description;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);

			// A missing completeValue gives 1, so the first report completes the achievement.
			completeValue = ParseIntXmlAttribute(element, "completeValue", 1);
			serverId = ParseIntXmlAttribute(element, "serverId", 0);
			description = ParseStringXmlAttribute(element, "description");
		}

		public abstract Achievement CreateAchievement(AchievementManager achievementManager);
	}
}
