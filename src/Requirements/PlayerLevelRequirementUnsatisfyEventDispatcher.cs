/*
 * Unsatisfy counterpart: every level update of the local player triggers NotifyProgress. Destroy
 * removes the subscription made in the constructor.
 */
namespace Requirements {
	public class PlayerLevelRequirementUnsatisfyEventDispatcher : RequirementUnsatisfyEventDispatcher {
		public PlayerLevelRequirementUnsatisfyEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context) {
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
