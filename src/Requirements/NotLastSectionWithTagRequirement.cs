/*
 * Passes unless the last track section carries the tag from the constructor or the XML "tag"
 * attribute. With no section yet, it always passes.
 */
using System.Xml.Linq;
using TrackSections;

namespace Requirements {
	public class NotLastSectionWithTagRequirement : BradevioRequirement {

		private string tag;

		public NotLastSectionWithTagRequirement(string tag) {
			this.tag = tag;
		}

		public NotLastSectionWithTagRequirement() {
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			tag = ParseStringXmlAttribute(element, "tag", null);
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			return lastSectionDescription == null || !lastSectionDescription.HasTag(tag);
		}
		#endregion
	}
}
