/*
 * Shows one purchase offer in up to two shop entries and closes itself when the offer's
 * requirements stop being met. SetIAPDescription replaces any earlier requirement dispatcher with
 * a new one, and OnDisable destroys it, so the popup owns at most one dispatcher at a time.
 */
using UnityEngine;
using Requirements;

public class IAPPromoPopup : MenuElement
{
	public IAPShopEntry entry;
	public IAPShopEntry entry2;
	public IAPDescription iapDescription;

	private RequirementEventDispatcher requirementUnsatisfyEventDispatcher;

	private void OnDisable()
	{
		if (requirementUnsatisfyEventDispatcher != null)
		{
			requirementUnsatisfyEventDispatcher.Destroy();
			requirementUnsatisfyEventDispatcher = null;
		}
	}

	public void SetIAPDescription(IAPDescription iapDescription)
	{
		this.iapDescription = iapDescription;

		if (entry != null)
		{
			entry.SetIAP(iapDescription);
		}

		if (entry2 != null)
		{
			entry2.SetIAP(iapDescription);
		}

		// The previous description's dispatcher goes first, as on disable.
		OnDisable();

		// iapDescription must not be null here. A dispatcher is made only when the requirements
		// can become unsatisfied.
		if (iapDescription.requirements != null &&
		    iapDescription.requirements.PossibleToUnsatisfy(null))
		{
			requirementUnsatisfyEventDispatcher =
				iapDescription.requirements.CreateUnsatisfyEventDispatcher(null);
			requirementUnsatisfyEventDispatcher.RequirementSatisfyEvent +=
				OnRequirementUnsatisfyEvent;
		}
	}

	private void OnRequirementUnsatisfyEvent(Requirement requirement)
	{
		menuBase.Deactivate();
	}
}
