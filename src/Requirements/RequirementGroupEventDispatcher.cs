/*
 * Listens for a group becoming satisfied by attaching to the satisfy dispatchers of children that
 * can still be satisfied. Any child event re-checks the whole group, so an And group notifies only
 * when all of its children hold.
 */
using System.Collections.Generic;

namespace Requirements
{
  public class RequirementGroupEventDispatcher : RequirementSatisfyEventDispatcher
  {
    List<RequirementEventDispatcher> dispatchers = new List<RequirementEventDispatcher>();

    public RequirementGroupEventDispatcher(RequirementGroup requirementGroup, RequirementContext context) : base(requirementGroup, context)
    {
      foreach (Requirement subRequirement in requirementGroup.requirements)
      {
        if (subRequirement.PossibleToSatisfy(context))
        {
          RequirementEventDispatcher dispatcher = subRequirement.CreateEventDispatcher(context);
          if (dispatcher != null)
          {
            dispatcher.RequirementSatisfyEvent += OnRequirementSatisfyEvent;
            dispatchers.Add(dispatcher);
          }
        }
      }
    }

    void OnRequirementSatisfyEvent(Requirement requirement)
    {
      NotifyProgress();
    }

    public override void Destroy()
    {
      base.Destroy();
      foreach (RequirementEventDispatcher dispatcher in dispatchers)
      {
        // Destroying the children clears their events, which releases this dispatcher's handlers.
        dispatcher.Destroy();
      }
    }
  }
}
