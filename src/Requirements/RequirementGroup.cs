/*
 * Combines child requirements with And or Or logic, defaulting to And. IsSatisfied and
 * PossibleToSatisfy follow the type directly, while PossibleToUnsatisfy flips it: an Or group can
 * stop holding only if every child can, and an And group can if any child can. Children come from
 * each XML child element that parses to a requirement. Listeners and save states come from
 * dedicated dispatcher and state classes built over the same child list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Requirements
{
  /// <summary>
  /// this class defines a group of sub requirements and
  /// a logical group type which decided how these sub requirements
  /// are going to be statisfied to make the parent be satisfied.
  /// </summary>
  public class RequirementGroup : Requirement
  {
    public List<Requirement> requirements;
    public RequirementGroupType type;

    public RequirementGroup(List<Requirement> requirements, RequirementGroupType type)
    {
      this.requirements = requirements;
      this.type = type;
      // Keeps requirements non-null after construction, so AddRequirement and the loops need no
      // null checks.
      if (requirements == null) this.requirements = new List<Requirement>();
    }

    public RequirementGroup() : this(null, RequirementGroupType.And)
    {

    }

    //Requirement
    public override void InitializeFromXml(XElement element)
    {
      base.InitializeFromXml(element);
      foreach (XElement subRequirementElement in element.Elements())
      {
        if (subRequirementElement == null) continue;

        Requirement subRequirement = ParseRequirementXmlElement(subRequirementElement);
        // Elements that parse to null are dropped, so the child count can be lower than the
        // element count.
        if (subRequirement != null) requirements.Add(subRequirement);
      }
    }

    public void AddRequirement(Requirement requirement)
    {
      requirements.Add(requirement);
    }

    /// <summary>
    /// Search for the first sub requirement of type T in this requirement group.
    /// return null when it not find it
    /// </summary>
    public T FindRequirement<T>() where T: Requirement
    {
      foreach (Requirement subRequirement in requirements)
      {
        // Returns the first match in list order; subclasses of T match too, and nested groups are
        // not searched.
        if (subRequirement is T) return subRequirement as T;
      }
      return null;
    }

    //Requirement
    public override bool ContainsRequirement(Type requirementType)
    {
      foreach(Requirement subRequirement in requirements)
      {
        // Recurses, so a type nested at any depth of groups is found; the group's own type is not
        // checked.
        if (subRequirement.ContainsRequirement(requirementType))
        {
          return true;
        }
      }
      return false;
    }

    //Requirement
    public override bool IsSatisfied(RequirementContext requirementContext)
    {
      // With no children, an Or group is never satisfied and an And group always is.
      if (type == RequirementGroupType.Or)
      {
        foreach (Requirement subRequirement in requirements)
        {
          if (subRequirement.IsSatisfied(requirementContext)) return true;
        }
        return false;
      }
      else
      {
        foreach (Requirement subRequirement in requirements)
        {
          if (!subRequirement.IsSatisfied(requirementContext)) return false;
        }
        return true;
      }
    }

    //Requirement
    public override bool PossibleToSatisfy(RequirementContext requirementContext)
    {
      if (type == RequirementGroupType.Or)
      {
        foreach (Requirement subRequirement in requirements)
        {
          if (subRequirement.PossibleToSatisfy(requirementContext)) return true;
        }
        return false;
      }
      else
      {
        foreach (Requirement subRequirement in requirements)
        {
          if (!subRequirement.PossibleToSatisfy(requirementContext)) return false;
        }
        return true;
      }
    }

    //Requirement
    public override bool PossibleToUnsatisfy(RequirementContext requirementContext)
    {
      if (type == RequirementGroupType.Or)
      {
        foreach (Requirement subRequirement in requirements)
        {
          // Example: an Or group of two HaveItem children can become false, since both can; adding
          // one HavePurchasedIAP child makes this false, because that child keeps the Or true once
          // met.
          if (!subRequirement.PossibleToUnsatisfy(requirementContext)) return false;
        }
        return true;
      }
      else
      {
        foreach (Requirement subRequirement in requirements)
        {
          if (subRequirement.PossibleToUnsatisfy(requirementContext)) return true;
        }
        return false;
      }
    }

    public RequirementGroupType ParseRequirementGroupTypeXmlAttribute(XElement element, string attributeName, RequirementGroupType defaultGroupType = RequirementGroupType.And)
    {
      string groupType = (string)element.Attribute(attributeName);
      if (groupType != null)
      {
        // The comparison ignores case; any other value, or a missing attribute, gives the default.
        if (groupType.ToLower() == "or") return RequirementGroupType.Or;
      }

      return defaultGroupType;
    }

    //Requirement
    public override RequirementEventDispatcher CreateEventDispatcher(RequirementContext context)
    {
      return new RequirementGroupEventDispatcher(this, context);
    }

    //Requirement
    public override RequirementEventDispatcher CreateUnsatisfyEventDispatcher(RequirementContext context)
    {
      return new RequirementGroupUnsatisfyEventDispatcher(this, context);
    }

    public override RequirementState CreateRequirementState()
    {
      // Returns a group state, so each child's skip flag is saved and restored separately.
      return CreateRequirementGroupState();
    }

    public RequirementGroupState CreateRequirementGroupState()
    {
      return new RequirementGroupState(this);
    }
  }
}
