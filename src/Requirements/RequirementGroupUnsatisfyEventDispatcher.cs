/*
 * Mirrors the group satisfy dispatcher. It attaches to the unsatisfy dispatchers of children that
 * can stop holding, and on any child event re-checks the group through the inverted IsSatisfied,
 * so it notifies only once the whole group fails.
 */
using System.Collections.Generic;

namespace Requirements
{
  public class RequirementGroupUnsatisfyEventDispatcher : RequirementUnsatisfyEventDispatcher
  {
    List<RequirementEventDispatcher> dispatchers = new List<RequirementEventDispatcher>();

    public RequirementGroupUnsatisfyEventDispatcher(RequirementGroup requirementGroup, RequirementContext context) : base(requirementGroup, context)
    {
      foreach (Requirement subRequirement in requirementGroup.requirements)
      {
        if (subRequirement.PossibleToUnsatisfy(context))
        {
          RequirementEventDispatcher dispatcher = subRequirement.CreateUnsatisfyEventDispatcher(context);
          if (dispatcher != null)
          {
            // Child unsatisfy dispatchers still raise RequirementSatisfyEvent, which here means
            // the child no longer holds.
            dispatcher.RequirementSatisfyEvent += OnRequirementUnsatisfyEvent;
            dispatchers.Add(dispatcher);
          }
        }
      }
    }

    void OnRequirementUnsatisfyEvent(Requirement requirement)
    {
      NotifyProgress();
    }

    public override void Destroy()
    {
      base.Destroy();
      foreach (RequirementEventDispatcher dispatcher in dispatchers)
      {
        dispatcher.Destroy();
      }
    }
  }
}
