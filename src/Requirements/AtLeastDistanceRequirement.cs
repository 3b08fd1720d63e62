/*
 * Passes when the total track length has reached the XML "distance", inclusively; the default of 0
 * lets any non-negative length pass.
 */
using System.Xml.Linq;

namespace Requirements {
	public class AtLeastDistanceRequirement : BradevioRequirement {
		private float distance;

		public AtLeastDistanceRequirement() {
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			distance = ParseFloatXmlAttribute(element, "distance", 0.0f);
		}

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return levelContext.totalTrackLength >= distance;
		}
	}
}
