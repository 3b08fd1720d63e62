/*
 * Met once the local player owns any item whose description is an IAPStarterPackDescription. It
 * ignores the context, and its dispatcher reports when such an item is added.
 */
using Requirements;
using UnityEngine;
using Item;

namespace Requirements {
	public class BoughtStarterPackRequirement : Requirement {
		public BoughtStarterPackRequirement() {
		}

		public override bool IsSatisfied(RequirementContext requirementContext) {
			bool satisfied = MainController.instance.localPlayer.OwnsItemWithDescriptionType<IAPStarterPackDescription>();
			return satisfied;
		}

		public override RequirementEventDispatcher CreateEventDispatcher(RequirementContext context) {
			return new BoughtStarterPackRequirementEventDispatcher(this, context);
		}
	}
}
