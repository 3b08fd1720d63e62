/*
 * Passes once the level context reports at least a set distance since the last start edge, using
 * the inclusive >=. The value comes from the constructor or XML "distance".
 */
using Requirements;
using System.Xml.Linq;

namespace Requirements {
	public class AtLeastDistanceFromLastStartEdgeRequirement : BradevioRequirement {
		private float distance;

		public AtLeastDistanceFromLastStartEdgeRequirement(float distance) {
			this.distance = distance;
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			distance = ParseFloatXmlAttribute(element, "distance", 0.0f);
		}

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return levelContext.DistanceFromLastStartEdge() >= distance;
		}
	}
}
