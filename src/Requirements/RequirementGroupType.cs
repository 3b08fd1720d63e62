namespace Requirements
{
  /// <summary>
  /// How a RequirementGroup combines its requirements: all of them (And) or any one (Or).
  /// </summary>
  public enum RequirementGroupType
  {
    And,
    Or
  }
}
