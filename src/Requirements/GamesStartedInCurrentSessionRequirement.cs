/*
 * Passes once MainGame's static count of started games reaches the XML "count". The default of 0
 * passes at once for a non-negative count.
 */
using Requirements;
using System.Xml.Linq;

namespace Requirements {
	public class GamesStartedInCurrentSessionRequirement : Requirement {
		public int count;

		public GamesStartedInCurrentSessionRequirement() {

		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			count = ParseIntXmlAttribute(element, "count", 0);
		}

		public override bool IsSatisfied(RequirementContext requirementContext) {
			return MainGame.gamesStartedCount >= count;
		}
	}

}
