/*
 * Passes when the mode in effect after the last track section equals the requested one.
 */
using Requirements;
using TrackSections;

namespace Requirements {
	public class MatchLastTrackSectionModeRequirement : BradevioRequirement {

		private TrackSections.TrackSectionMode mode;
		public MatchLastTrackSectionModeRequirement(TrackSectionMode mode) {
			this.mode = mode;
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			// With no section yet, only Normal matches.
			if (lastSectionDescription == null) {
				return mode == TrackSectionMode.Normal;
			}

			// A section that ends its mode counts as a return to Normal, whatever mode it carries.
			if (lastSectionDescription.modeEnd) {
				return mode == TrackSectionMode.Normal;
			}

			return  lastSectionDescription.trackSectionMode == mode;
		}
		#endregion
	}
}
