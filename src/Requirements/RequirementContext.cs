namespace Requirements
{
  /// <summary>
  /// Miscellaneous context objects for calculating whether a requirement
  /// is satisfied or not
  /// </summary>
  public abstract class RequirementContext
  {
    /// <summary>
    /// Derived classes carry whatever data a requirement needs for evaluation.
    /// </summary>
    public RequirementContext()
    {
    }
  }
}
