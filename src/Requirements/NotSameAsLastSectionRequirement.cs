/*
 * Prevents the same section twice in a row: it passes when no section exists yet, or when the last
 * section's description differs from the stored one under !=.
 */
using TrackSections;

namespace Requirements {
	public class NotSameAsLastSectionRequirement : BradevioRequirement {
		private TrackSectionDescription trackSectionDescription;

		public NotSameAsLastSectionRequirement(TrackSectionDescription trackSectionDescription) {
			this.trackSectionDescription = trackSectionDescription;
		}	
	
		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			return lastSectionDescription == null || lastSectionDescription != trackSectionDescription;
		}

		#endregion

	}
}
