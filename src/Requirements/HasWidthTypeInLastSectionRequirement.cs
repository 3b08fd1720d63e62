/*
 * Passes when the last track section ends with the given width type, or when there is no section
 * yet, so the first section may have any width.
 */
using TrackSections;

namespace Requirements {
	public class HasWidthTypeInLastSectionRequirement : BradevioRequirement {

		private int widthType;

		public HasWidthTypeInLastSectionRequirement(int widthType) {
			this.widthType = widthType;
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			return lastSectionDescription == null || lastSectionDescription.endWidthType == widthType;
		}
		#endregion
	}
}
