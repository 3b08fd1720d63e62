/*
 * Maps XML component names to item component description types, filled once by the static
 * constructor. It creates a new instance for a given name, or returns null when the name is
 * unknown.
 */
using System.Collections.Generic;
using System;

public class ItemComponentXmlToTypeMappings
{
	public static Dictionary<string, Type> mappings;
	
	static ItemComponentXmlToTypeMappings()
	{
		mappings = new Dictionary<string, Type>();
		mappings.Add("shop", typeof(Powerups.ShopComponentDescription));
		mappings.Add("exclusiveItem", typeof(ExclusiveItemComponentDescription));
	}
	
	public static ItemComponentDescription CreateItemComponentDescriptionFromXmlName(string xmlName)
	{
		if (mappings.ContainsKey(xmlName)) {
			return Activator.CreateInstance(mappings[xmlName]) as ItemComponentDescription;
		}
		
		return null;
	}
}
