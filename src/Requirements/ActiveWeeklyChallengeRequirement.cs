/*
 * Passes while the weekly challenge task's current value plus this game's tokens stays below its
 * maximum: 7 + 2 < 10 passes, while 8 + 2 fails.
 */
namespace Requirements {
	public class ActiveWeeklyChallengeRequirement : BradevioRequirement {
		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			CollectibleTask task = levelContext.mainGame.GetWeeklyChallengeCollectibleTask();
			int tokens = task.GetCurrentValue() + levelContext.mainGame.tokens;

			return tokens < task.GetMaxValue();
		}
		#endregion
	}
}
