/*
 * A requirement that never holds and can never become satisfied, so group dispatchers create no
 * listener for it.
 */
namespace Requirements
{
  /// <summary>
  /// always fails
  /// </summary>
  public class FalseRequirement : Requirement
  {
    public FalseRequirement()
    {
    }

    public override bool IsSatisfied(RequirementContext requirementContext)
    {
      return false;
    }

    public override bool PossibleToSatisfy(RequirementContext requirementContext)
    {
      return false;
    }
  }
}
