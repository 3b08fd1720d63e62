/*
 * Passes when the last track section ends with the given height type, or when there is no section
 * yet, so the first choice is free.
 */
using TrackSections;

namespace Requirements {
	public class HasHeightTypeInLastSectionRequirement : BradevioRequirement {
		private int heightType;

		public HasHeightTypeInLastSectionRequirement(int heightType) {
			this.heightType = heightType;
		}

		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			return lastSectionDescription == null || lastSectionDescription.endHeightType == heightType;
		}
		#endregion
	}
}
