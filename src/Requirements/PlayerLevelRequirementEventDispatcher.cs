/*
 * Reports progress on each level update of the local player so the requirement can be rechecked.
 * Destroy removes the subscription the constructor adds.
 */
namespace Requirements {
	public class PlayerLevelRequirementEventDispatcher : RequirementSatisfyEventDispatcher {
		public PlayerLevelRequirementEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context) {
			MainController.instance.localPlayer.LevelUpdated += OnLevelUpdated;
		}

		private void OnLevelUpdated() {
			NotifyProgress();
		}

		public override void Destroy() {
			base.Destroy();
			MainController.instance.localPlayer.LevelUpdated -= OnLevelUpdated;
		}
	}
}
