/*
 * Negates one child requirement parsed from XML, and every question is mirrored. It is satisfied
 * when the child is not, and possible to satisfy when the child could become unsatisfied. Its
 * satisfy listener is the child's unsatisfy listener, re-emitted through a wrapper.
 */
using System.Xml.Linq;

namespace Requirements
{
  /// <summary>
  /// satisfied when its inner requirement not satisfied
  /// </summary>
  public class InverseRequirement : Requirement
  {
    public Requirement requirement;

    public InverseRequirement(Requirement requirement)
    {
      this.requirement = requirement;
    }

    public InverseRequirement()
    {
    }

    public override void InitializeFromXml(XElement element)
    {
      base.InitializeFromXml(element);
      requirement = ParseRequirementXmlElement(GetFirstChildElement(element));
    }

    public override bool IsSatisfied(RequirementContext requirementContext)
    {
      return !requirement.IsSatisfied(requirementContext);
    }

    public override bool PossibleToSatisfy(RequirementContext requirementContext)
    {
      return requirement.PossibleToUnsatisfy(requirementContext);
    }

    public override bool PossibleToUnsatisfy(RequirementContext requirementContext)
    {
      return requirement.PossibleToSatisfy(requirementContext);
    }

    public override RequirementEventDispatcher CreateEventDispatcher(RequirementContext context)
    {
      // The child's unsatisfy dispatcher already fires only when the child stops holding, so the
      // wrapper forwards its event through NotifySatisfied without checking again.
      return new InverseRequirementEventDispatcher(requirement.CreateUnsatisfyEventDispatcher(context), requirement, context);
    }

    public override RequirementEventDispatcher CreateUnsatisfyEventDispatcher(RequirementContext context)
    {
      return new InverseRequirementEventDispatcher(requirement.CreateEventDispatcher(context), requirement, context);
    }
  }

  public class InverseRequirementEventDispatcher : RequirementEventDispatcher
  {
    public RequirementEventDispatcher requirementEventDispatcher;

    public InverseRequirementEventDispatcher(RequirementEventDispatcher requirementEventDispatcher, Requirement requirement, RequirementContext context) : base(requirement, context)
    {
      this.requirementEventDispatcher = requirementEventDispatcher;
      // Destroy tears this subscription down by destroying the inner dispatcher, which clears its
      // event.
      requirementEventDispatcher.RequirementSatisfyEvent += OnRequirementSatisfyEvent;
    }

    /// <summary>
    /// Listeners receive the stored requirement, which is the child rather than the inverse,
    /// because the child is what the constructor was given.
    /// </summary>
    void OnRequirementSatisfyEvent(Requirement requirement)
    {
      NotifySatisfied();
    }

    public override void Destroy()
    {
      base.Destroy();
      if(requirementEventDispatcher != null)requirementEventDispatcher.Destroy();
    }
  }
}
