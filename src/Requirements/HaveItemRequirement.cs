/*
 * Requires the local player to own count of item itemId, as judged by OwnsItem, and watches the
 * player's item events to report when that becomes true or false. The satisfy dispatcher listens
 * to single-item and whole-IAP additions, and the unsatisfy dispatcher listens to removals. Each
 * only re-checks the requirement through NotifyProgress, so an event is raised only when that
 * check agrees. Both subscribe in their constructors and must be destroyed to detach from the
 * player.
 */
using System.Xml.Linq;

namespace Requirements
{
  public class HaveItemRequirement : Requirement
  {
    public int itemId; //the id of the item required
    public int count;  //the number of this item required

    public HaveItemRequirement()
    {
    }

    public HaveItemRequirement(int itemId, int count)
    {
      this.itemId = itemId;
      this.count = count;
    }

    public override void InitializeFromXml(XElement element)
    {
      base.InitializeFromXml(element);
      itemId = ParseIntXmlAttribute(element, "itemId", 0);
      // A missing count attribute defaults to 1, and a missing itemId defaults to 0.
      count = ParseIntXmlAttribute(element, "count", 1);
    }

    public override bool IsSatisfied(RequirementContext context)
    {
      return MainController.instance.localPlayer.OwnsItem(itemId, count);
    }

    public override bool PossibleToSatisfy(RequirementContext requirementContext)
    {
      return true;
    }

    /// <summary>
    /// Item counts can rise and fall, so both directions are possible and group dispatchers will
    /// create listeners for either one.
    /// </summary>
    public override bool PossibleToUnsatisfy(RequirementContext requirementContext)
    {
      return true;
    }

    public override RequirementEventDispatcher CreateEventDispatcher(RequirementContext context)
    {
      return new HaveItemRequirementEventDispatcher(this, context);
    }

    public override RequirementEventDispatcher CreateUnsatisfyEventDispatcher(RequirementContext context)
    {
      return new HaveItemRequirementUnsatisfyEventDispatcher(this, context);
    }
  }

  public class HaveItemRequirementEventDispatcher : RequirementSatisfyEventDispatcher
  {
    public HaveItemRequirementEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context)
    {
      MainController.instance.localPlayer.ItemAddedEvent += OnItemAddedEvent;
      MainController.instance.localPlayer.ItemAddedAllEvent += OnItemAddedAllEvent;
    }

    public HaveItemRequirement haveItemRequirement
    {
      get
      {
        return requirement as HaveItemRequirement;
      }
    }

    void OnItemAddedAllEvent(IAPDescription iap)
    {
      // This compares the IAP's own id with the item id, so it matters only where an IAP
      // description and the item share an id.
      if (iap.id == haveItemRequirement.itemId)
      {
        NotifyProgress();
      }
    }

    void OnItemAddedEvent(Item.BaseItem item, int count)
    {
      // A match only prompts a re-check; an addition that leaves the requirement unmet raises
      // nothing.
      if (item.description.id == haveItemRequirement.itemId)
      {
        NotifyProgress();
      }
    }

    public override void Destroy()
    {
      base.Destroy();
      // Unsubscribing is required, since the player's events otherwise keep this dispatcher alive
      // and calling back.
      MainController.instance.localPlayer.ItemAddedEvent -= OnItemAddedEvent;
      MainController.instance.localPlayer.ItemAddedAllEvent -= OnItemAddedAllEvent;
    }
  }

  public class HaveItemRequirementUnsatisfyEventDispatcher : RequirementUnsatisfyEventDispatcher
  {
    public HaveItemRequirementUnsatisfyEventDispatcher(Requirement requirement, RequirementContext context) : base(requirement, context)
    {
      MainController.instance.localPlayer.ItemRemovedEvent += OnItemRemovedEvent;
    }

    public HaveItemRequirement haveItemRequirement
    {
      get
      {
        return requirement as HaveItemRequirement;
      }
    }

    void OnItemRemovedEvent(Item.BaseItem item, int count)
    {
      if (item.description.id == haveItemRequirement.itemId)
      {
        NotifyProgress();
      }
    }

    public override void Destroy()
    {
      base.Destroy();
      MainController.instance.localPlayer.ItemRemovedEvent -= OnItemRemovedEvent;
    }
  }
}
