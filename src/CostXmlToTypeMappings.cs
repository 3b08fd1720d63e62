/*
 * Maps XML cost names to CostDescription types and creates an empty instance for a given name. The
 * static constructor fills the table once.
 */
using System.Collections.Generic;
using Utils;
using System;

public class CostXmlToTypeMappings
{
	public static Dictionary<string, Type> mappings;
	
	static CostXmlToTypeMappings()
	{
		mappings = new Dictionary<string, Type>();
		mappings.Add("cash", typeof(CashCostDescription));
		mappings.Add("coin", typeof(CoinCostDescription));
		mappings.Add("itemCountBased", typeof(ItemCountBasedCostDescription));
		mappings.Add("ingameExtraLife", typeof(IngameExtraLifeCostDescription));
		mappings.Add("booster", typeof(BoosterCostDescription));
		mappings.Add("supportCharacter", typeof(SupportCharacterCostDescription));
	}
	
	public static CostDescription CreateCostDescriptionFromXmlName(string xmlName)
	{
		if (mappings.ContainsKey(xmlName)) {
			// Each mapped type needs a parameterless constructor; an unknown name returns null.
			return Activator.CreateInstance(mappings[xmlName]) as CostDescription;
		}
		
		return null;
	}
}
