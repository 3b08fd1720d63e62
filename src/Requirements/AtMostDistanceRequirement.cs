/*
 * Passes while the total track length is strictly below the XML "distance". With the same
 * threshold it is the exact opposite of AtLeastDistanceRequirement.
 */
using System.Xml.Linq;

namespace Requirements {
	public class AtMostDistanceRequirement : BradevioRequirement {
		private float distance;

		public AtMostDistanceRequirement() {
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			distance = ParseFloatXmlAttribute(element, "distance", 0.0f);
		}

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return levelContext.totalTrackLength < distance;
		}
	}
}
