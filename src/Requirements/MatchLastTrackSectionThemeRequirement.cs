/*
 * Passes when the theme in effect after the last track section equals the requested one. A null
 * theme means no theme.
 */
using TrackSections;

namespace Requirements {
	public class MatchLastTrackSectionThemeRequirement : BradevioRequirement {

		private string theme;

		public MatchLastTrackSectionThemeRequirement (string theme) {
			this.theme = theme;
		}

		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			TrackSectionDescription lastSectionDescription = levelContext.GetLastTrackSectionDescription();
			// With no section yet, or after a section that ends its theme, only a null theme
			// matches.
			if (lastSectionDescription == null) {
				return theme == null;
			}
			if (lastSectionDescription.themeEnd) {
				return theme == null;
			}
			return  lastSectionDescription.theme == theme;
		}

		#endregion
	}
}
