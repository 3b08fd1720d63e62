using System;
using System.Xml.Linq;
using UnityEngine;

namespace Requirements
{
  /// <summary>
  /// This class defines some predicate requirement in the game.
  /// this class combined with RequirementContext will decide whether
  /// the requirement is statisfied in this context.
  /// the requirement always asks for a progression of some game events
  /// this class provides the method to listen to these events
  /// and return RequirementEventDispatcher to dispatch these statisfy
  /// events.
  /// </summary>
   public abstract class Requirement : Description
  {
    /// <summary>
    /// Only the first cost parsed from skipCost is kept. Without the element, skipCost stays null
    /// and the requirement cannot be skipped.
    /// </summary>
    public CostDescription skipCost;//sub class won't initialize this. derived from base class.
    public string descriptionText;//if it is not null, it will be the description of the requirement.
    public string iconName;

    public abstract bool IsSatisfied(RequirementContext requirementContext);

    public Requirement()
    {
    }

    public override void InitializeFromXml(XElement element)
    {
      base.InitializeFromXml(element);
      descriptionText = ParseStringXmlAttribute(element, "description", null);
      iconName = ParseStringXmlAttribute(element, "icon", null);
      XElement costsEl = element.Element("skipCost");
      if(costsEl != null)skipCost = CostGroupDescription.ParseCosts(costsEl)[0];
    }

    /// <summary>
    /// check whether one Requirement subclass has a sub requirement of a certain type.
    /// </summary>
    public virtual bool ContainsRequirement(Type requirementType)
    {
      // This matches the exact type only, not subclasses.
      return this.GetType().Equals(requirementType);
    }

    public virtual bool PossibleToSatisfy(RequirementContext requirementContext)
    {
      return true;
    }

    /// <summary>
    /// By default a requirement is assumed never to become false once met, so no unsatisfy
    /// dispatcher is built for it.
    /// </summary>
    public virtual bool PossibleToUnsatisfy(RequirementContext requirementContext)
    {
      return false;
    }

    public virtual RequirementEventDispatcher CreateEventDispatcher(RequirementContext context)
    {
      return null;
    }

    public virtual RequirementEventDispatcher CreateUnsatisfyEventDispatcher(RequirementContext context)
    {
      return null;
    }

    public GameObject CreateIcon(Transform attachToParent)
    {
      if (iconName != null) return MenuUtils.CreateSpriteIcon(iconName, attachToParent);
      return CreateDefaultIcon(attachToParent);
    }

    /// <summary>
    /// if there's no icon defined in requirement xml, this function will be invoked
    /// </summary>
    public virtual GameObject CreateDefaultIcon(Transform attachToParent)
    {
      return null;
    }

    /// <summary>
    /// Returns text only when GetMaxCount is greater than 0, for example "3/5". Otherwise it
    /// returns null.
    /// </summary>
    public virtual string GetProgressText()
    {
      if (SupportCount())
      {
        return GetCurrentCount() + "/" + GetMaxCount();
      }
      return null;
    }

    public virtual int GetMaxCount()
    {
      return 0;
    }

    public virtual int GetCurrentCount()
    {
      return 0;
    }

    public bool SupportCount()
    {
      return GetMaxCount() > 0;
    }

    public string GetDescriptionText()
    {
      if (descriptionText != null) return descriptionText;
      return GetDefaultDescriptionText();
    }

    protected virtual string GetDefaultDescriptionText()
    {
      return String.Empty;
    }

    public virtual CostDescription GetSkipCost()
    {
      return skipCost;
    }

    public virtual RequirementState CreateRequirementState()
    {
      return new RequirementState(this);
    }
  }
}
