/*
 * Passes once at least a set number of sections have gone by since a given track section
 * description last appeared. The description is given directly or by an XML id and looked up on
 * first use.
 */
using System.Xml.Linq;
using Requirements;
using TrackSections;

namespace Requirements {
	public class MoreThanNSectionSinceTrackSectionLastAppearedRequirement : BradevioRequirement {
		private int nSection;
		private int trackSectionDescriptionId;
		private TrackSectionDescription _trackSectionDescription;

		public MoreThanNSectionSinceTrackSectionLastAppearedRequirement(int nSection, TrackSectionDescription trackSectionDescription) {
			this.nSection = nSection;
			_trackSectionDescription = trackSectionDescription;
		}

		public MoreThanNSectionSinceTrackSectionLastAppearedRequirement() {	
		}

		/// <summary>
		/// Resolves the id through DescriptionDatabase only while nothing is cached. If the lookup
		/// finds no TrackSectionDescription, the as cast yields null and the lookup repeats on the
		/// next access.
		/// </summary>
		public TrackSectionDescription trackSectionDescription {
			get {
				if (_trackSectionDescription == null) {
					_trackSectionDescription = DescriptionDatabase.FindDescription(trackSectionDescriptionId) as TrackSectionDescription;
				}

				return _trackSectionDescription;
			}
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			nSection = ParseIntXmlAttribute(element, "sections", 0);
			trackSectionDescriptionId = ParseIntXmlAttribute(element, "trackSectionDescriptionId", 0);
		}

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			// Inclusive: with "sections" 5, a count of 5 passes, and the default of 0 passes any
			// non-negative count.
			return levelContext.GetTrackSectionCountSinceTrackSectionDescription(trackSectionDescription) >= nSection;
		}
	}
}
