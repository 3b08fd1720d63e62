/*
 * Chooses a support character's price: once the player owns any support character, it is cash at
 * the XML default; otherwise it is free.
 */
using System.Xml.Linq;
using UnityEngine;

public class SupportCharacterCostDescription : WrapperCostDescription
{
	public int defaultCashCost;
	
	CashCostDescription _defaultCashCostDescription;
	public CashCostDescription defaultCashCostDescription
	{
		get {
			// Built lazily on first use, so defaultCashCost must be read from XML before this;
			// later changes to defaultCashCost do not update it.
			if (_defaultCashCostDescription == null)
			{
				_defaultCashCostDescription = new CashCostDescription(defaultCashCost);
			}
			return _defaultCashCostDescription;
		}
	}
	
	public override void InitializeFromXml (XElement element)
	{
		base.InitializeFromXml (element);

		defaultCashCost = ParseIntXmlAttribute(element, "defaultCashCost");
	}
	
	public override CostDescription GetActualCost(LocalPlayer player)
	{
		if (player.OwnsItemWithDescriptionType<SupportCharacterDescription>())
		{
			return defaultCashCostDescription;
		}
		else
		{
			// A new free cost is created on each call.
			return new FreeCostDescription();
		}
	}
}
