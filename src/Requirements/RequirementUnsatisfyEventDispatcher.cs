namespace Requirements
{
  /// <summary>
  /// thie event dispatcher will dispavtch unsatisfy event
  /// </summary>
  public abstract class RequirementUnsatisfyEventDispatcher : RequirementEventDispatcher
  {
    public RequirementUnsatisfyEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context)
    {
    }

    /// <summary>
    /// Inverted, so NotifyProgress fires when the requirement stops being met.
    /// </summary>
    protected override bool IsSatisfied()
    {
      return !base.IsSatisfied();
    }
  }
}
