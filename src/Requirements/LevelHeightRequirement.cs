/*
 * Passes when the level height falls in a range from the constructor or XML. The lower bound is
 * included and the upper bound is excluded.
 */
using System.Xml.Linq;
using UnityEngine;

namespace Requirements {
	public class LevelHeightRequirement : BradevioRequirement {

		float lowerRange;
		float upperRange;

		public LevelHeightRequirement(float lowerRange, float upperRange) {
			this.lowerRange = lowerRange;
			this.upperRange = upperRange;	
		}

		public LevelHeightRequirement() {
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			float levelHeight = levelContext.GetLevelHeight();
			// Half-open range: with 10 and 20, a height of 10 passes and a height of 20 fails.
			return levelHeight >= lowerRange && levelHeight < upperRange;
		}
		#endregion

		#region overridden members of Requirement

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			// Missing attributes widen the range to the float limits, so leaving out both accepts
			// any ordinary height.
			lowerRange = ParseFloatXmlAttribute(element, "lowerRange", float.MinValue);
			upperRange = ParseFloatXmlAttribute(element, "upperRange", float.MaxValue);
		}
		#endregion
	}
}
