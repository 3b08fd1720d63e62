/*
 * Passes when the most recent track section has an end edge, or when no section exists yet, so the
 * first section is unrestricted.
 */
using TrackSections;

namespace Requirements {
	public class HasEndEdgeInLastSectionRequirement : BradevioRequirement {

		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			return lastSectionDescription == null || lastSectionDescription.hasEndEdge;
		}
		#endregion
	}
}
