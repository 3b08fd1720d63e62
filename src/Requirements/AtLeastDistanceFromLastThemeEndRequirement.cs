/*
 * Passes once the level context reports at least a set distance since the last theme ended. The
 * threshold comes from the constructor or the XML "distance" attribute, default 0.
 */
using System.Xml.Linq;
using Requirements;

namespace Requirements {
	public class AtLeastDistanceFromLastThemeEndRequirement : BradevioRequirement {
		private float distance;

		public AtLeastDistanceFromLastThemeEndRequirement(float distance) {
			this.distance = distance;
		}

		public AtLeastDistanceFromLastThemeEndRequirement() {
			
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			distance = ParseFloatXmlAttribute(element, "distance", 0.0f);
		}

		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			// Inclusive comparison: with a distance of 100, a reported 100 passes.
			return levelContext.DistanceFromLastThemeEnd() >= distance;
		}

		#endregion
	}
}
