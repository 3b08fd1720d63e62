using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Anything the player can own as an item: it has a cost, can make its item and its icon, and may
/// be used up at once when earned instead of being kept.
/// </summary>
public class ItemDescription : Description
{
	/// <summary>
	/// What the item costs; a group without costs when the XML names none, which counts as free.
	/// </summary>
	public CostGroupDescription cost;
	
	/// <summary>
	/// False for items that cannot be bought with the costs (only through an IAP or as loot).
	/// </summary>
	public bool isPurchasable;
	
	/// <summary>
	/// The item components named in the "components" child (shop text, exclusive item...).
	/// </summary>
	public List<ItemComponentDescription> components;
	
	/// <summary>
	/// Reads the "cost" child (a cost group), the "purchasable" attribute (true when absent) and
	/// the "components" child, whose elements are named as in ItemComponentXmlToTypeMappings.
	/// </summary>
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		cost = ParseCostGroupFromChildXmlElement(element, "cost");
		if (cost == null) {
			cost = new CostGroupDescription();
			cost.SetCosts(new CostDescription[0]);
		}
		
		isPurchasable = ParseBoolXmlAttribute(element, "purchasable", true);
		
		components = new List<ItemComponentDescription>();
		XElement componentsElement = element.Element("components");
		if (componentsElement != null) {
			foreach (XElement componentElement in componentsElement.Elements()) {
				ItemComponentDescription component = ItemComponentXmlToTypeMappings.CreateItemComponentDescriptionFromXmlName(componentElement.Name.ToString());
				if (component != null) {
					component.InitializeFromXml(componentElement);
					components.Add(component);
				}
			}
		}
	}
	
	/// <summary>
	/// Replaces the cost with a single coin cost of the given amount.
	/// </summary>
	protected void SetCoinCost(int coins)
	{
		CoinCostDescription coinCost = new CoinCostDescription();
		coinCost.amount = coins;
		cost = new CostGroupDescription();
		cost.SetCosts(new CostDescription[] { coinCost });
	}
	
	public bool IsFree(LocalPlayer player)
	{
		return cost.IsFree(player);
	}
	
	/// <summary>
	/// Returns a new item of this description for the player's inventory.
	/// </summary>
	public virtual Item.BaseItem CreateItem()
	{
		return new Item.BaseItem(this);
	}
	
	/// <summary>
	/// Returns the icon made under the given parent, or null when the item has none.
	/// </summary>
	public virtual GameObject CreateIcon(Transform attachToParent)
	{
		return null;
	}
	
	public bool TryConsume(LocalPlayer player, EarnEventSource eventSource)
	{
		return TryConsume(player, 1, eventSource);
	}
	
	/// <summary>
	/// Returns true when earning count of this item used it up at once (loot given instead), so
	/// no item is to be added; false (the default) when the item is to be kept.
	/// </summary>
	public virtual bool TryConsume(LocalPlayer player, int count, EarnEventSource eventSource)
	{
		return false;
	}
}
