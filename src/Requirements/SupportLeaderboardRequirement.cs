/*
 * Passes when the social platform manager reports leaderboard UI support; the level context is not
 * consulted.
 */
namespace Requirements {
	public class SupportLeaderboardRequirement : BradevioRequirement {
		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext (LevelContext levelContext) {
			return MainController.instance.socialPlatformManager.SupportLeaderboardUI();
		}
		#endregion
	}
}
