/*
 * Unlike the end-edge check, this fails when there is no last section. It passes only if a section
 * exists and has a start edge.
 */
using TrackSections;

namespace Requirements {
	public class HasStartEdgeInLastSectionRequirement : BradevioRequirement {
		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			return lastSectionDescription != null && lastSectionDescription.hasStartEdge;
		}
		#endregion
	}
}
