/*
 * Holds once the local player owns any item whose description is an IAPDescription. It is treated
 * as permanent, so only a satisfy dispatcher exists, and it re-checks on each added IAP item.
 */
namespace Requirements
{
  public class HavePurchasedIAPRequirement : Requirement
  {
    public HavePurchasedIAPRequirement()
    {
    }

    public override bool IsSatisfied(RequirementContext context)
    {
      return MainController.instance.localPlayer.OwnsItemWithDescriptionType<IAPDescription>();
    }

    public override bool PossibleToSatisfy(RequirementContext requirementContext)
    {
      return true;
    }

    public override bool PossibleToUnsatisfy(RequirementContext requirementContext)
    {
      // Owning a purchase is not expected to be lost, so no unsatisfy listener is built;
      // CreateUnsatisfyEventDispatcher keeps the base null.
      return false;
    }

    public override RequirementEventDispatcher CreateEventDispatcher(RequirementContext context)
    {
      return new HavePurchasedIAPRequirementEventDispatcher(this, context);
    }
  }

  public class HavePurchasedIAPRequirementEventDispatcher : RequirementSatisfyEventDispatcher
  {
    public HavePurchasedIAPRequirementEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context)
    {
      MainController.instance.localPlayer.ItemAddedEvent += OnItemAddedEvent;
    }

    void OnItemAddedEvent(Item.BaseItem item, int count)
    {
      // Any added IAP item triggers a re-check.
      if (item.description is IAPDescription)
      {
        NotifyProgress();
      }
    }

    public override void Destroy()
    {
      base.Destroy();
      MainController.instance.localPlayer.ItemAddedEvent -= OnItemAddedEvent;
    }
  }
}
