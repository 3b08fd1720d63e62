/*
 * Passes while the track section history is shorter than a limit taken from the constructor or the
 * XML "sections" attribute.
 */
using System.Xml.Linq;

namespace Requirements {
	public class LessThanNSectionSinceStartRequirement : BradevioRequirement {
		private int nSection;

		public LessThanNSectionSinceStartRequirement(int nSection) {
			this.nSection = nSection;
		}

		public LessThanNSectionSinceStartRequirement() {
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			nSection = ParseIntXmlAttribute(element, "sections", 0);
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			// Strictly less: with a limit of 3, histories of 0 to 2 pass. The XML default of 0
			// lets no history pass.
			return levelContext.GetTrackSectionHistoryLength() < nSection;
		}
		#endregion
	}

}
