using System;

namespace Requirements
{
  /// <summary>
  /// Provide functionaliy to notify the satsify event of a requirement.
  /// this event will be statisfied when all sub requirements which need
  /// to be satisfied are satisfied.
  /// A requirement requires some gameplay events to satisy itself
  /// this class provides sementantics to listen to these game play events
  /// each concrete requirement class has its own RequirementEventDispatcher
  /// </summary>
  public abstract class RequirementEventDispatcher
  {
    public Requirement requirement;
    public RequirementContext context;
    public event Action<Requirement> RequirementSatisfyEvent;

    public RequirementEventDispatcher(Requirement requirement, RequirementContext context)
    {
      this.requirement = requirement;
      this.context = context;
    }

    protected virtual bool IsSatisfied()
    {
      return requirement.IsSatisfied(context);
    }

    /// <summary>
    /// Re-evaluates the requirement and raises the event only if the condition holds. Event
    /// handlers call this and not NotifySatisfied directly.
    /// </summary>
    protected void NotifyProgress()
    {
      if (IsSatisfied())
      {
        NotifySatisfied();
      }
    }

    protected void NotifySatisfied()
    {
      if (RequirementSatisfyEvent != null) RequirementSatisfyEvent(requirement);
    }

    /// <summary>
    /// Clears subscribers. Subclasses override this to detach from game events.
    /// </summary>
    public virtual void Destroy()
    {
      RequirementSatisfyEvent = null;
    }
  }
}
