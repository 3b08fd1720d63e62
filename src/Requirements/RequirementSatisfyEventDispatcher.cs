namespace Requirements
{
  ///<summary>
  /// This event dispatcher will send notification when a requirement is 
  /// satisfied.
  ///</summary>
  public abstract class RequirementSatisfyEventDispatcher : RequirementEventDispatcher
  {
    public RequirementSatisfyEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context)
    {
    }
  }
}
