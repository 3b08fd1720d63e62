/*
 * Listens for items added to the local player and reports progress when a starter pack arrives. It
 * subscribes in the constructor, so Destroy must run to unsubscribe; otherwise the player's event
 * keeps this dispatcher alive.
 */
using Requirements;
using Item;

namespace Requirements {
	public class BoughtStarterPackRequirementEventDispatcher : RequirementSatisfyEventDispatcher {
		public BoughtStarterPackRequirementEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context) {
			MainController.instance.localPlayer.ItemAddedEvent += OnItemAddedEvent;
		}

		private void OnItemAddedEvent(BaseItem item, int count) {
			if (item.description is IAPStarterPackDescription) {
				NotifyProgress();
			}
		}

		public override void Destroy() {
			base.Destroy();
			MainController.instance.localPlayer.ItemAddedEvent -= OnItemAddedEvent;
		}
	}
}
