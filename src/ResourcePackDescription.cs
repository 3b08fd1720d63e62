using UnityEngine;
using Utils;
using System.Xml.Linq;
using Requirements;

public abstract class ResourcePackDescription : ItemDescription
{
    // The description when buying the pack.
    public string descriptionText;

    // The icon to display.
    public string iconPrefab;

    // The loot to give the user when they purchase the item.
    public Lootable lootable;

    public Requirements.RequirementGroup requirements;

    public abstract int GetAmount();

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        descriptionText = ParseStringXmlAttribute(element, "description");
        iconPrefab = ParseStringFromChildXmlElement(element, "iconPrefab");
        // This can be null when the element has neither lootId nor a loot child, and TryConsume
        // uses it without a check.
        lootable = Lootable.ParseXml(element);
        requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
    }

    /// <summary>
    /// Rolls new loot for each call and ignores count, so a count above 1 still grants only one
    /// roll.
    /// </summary>
    public override bool TryConsume(LocalPlayer player, int count, EarnEventSource eventSource)
    {
        Loots loots = lootable.CreateLoots(eventSource);
        if (loots != null)
        {
            loots.AddToPlayer(player);
        }

        // Nothing is removed from the player because items can't be shop.
        return true;
    }

    public override GameObject CreateIcon(Transform attachToParent)
    {
        return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
    }

    public bool AreRequirementsSatisfied(RequirementContext context)
    {
        // No requirements element means the pack is always allowed.
        return requirements == null || requirements.IsSatisfied(context);
    }
}
