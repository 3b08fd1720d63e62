/*
 * Passes once the level context reports at least the XML "distance" (default 0) since the last
 * powerup, with equality counting as met.
 */
using UnityEngine;
using System.Xml.Linq;

namespace Requirements {
	public class AtLeastDistanceFromLastPowerupRequirement : BradevioRequirement {
		private float distance;

		public AtLeastDistanceFromLastPowerupRequirement() {
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			distance = ParseFloatXmlAttribute(element, "distance", 0.0f);
		}

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return levelContext.DistanceFromLastPowerup() >= distance;
		}
	}
}
