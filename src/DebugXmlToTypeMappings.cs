/*
 * Turns a debug XML element name into a new instance of the matching debug description type; the
 * static constructor fills the name-to-type table once, before any lookup.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Maps the XML element names inside a debug entry to the debug description types.
/// </summary>
public class DebugXmlToTypeMappings
{
	public static Dictionary<string, Type> mappings;
	
	static DebugXmlToTypeMappings()
	{
		mappings = new Dictionary<string, Type>();
		mappings.Add("addCash", typeof(AddCashDebugDescription));
		mappings.Add("addCoins", typeof(AddCoinsDebugDescription));
		mappings.Add("resetGame", typeof(ResetGameDebugDescription));
		mappings.Add("offsetTime", typeof(OffsetTimeDebugDescription));
		mappings.Add("resetTimeOffset", typeof(ResetTimeOffsetDebugDescription));
		mappings.Add("localizeTest", typeof(LocalizeTestDebugDescription));
		mappings.Add("audioChannelVolume", typeof(AudioChannelVolumeDebugDescription));
	}
	
	public static object CreateInstanceFromXmlName(string xmlName)
	{
		// An unknown name gives null rather than throwing, so callers must check the result;
		// Activator.CreateInstance needs each mapped type to have a public parameterless
		// constructor.
		if (mappings.ContainsKey(xmlName)) {
			return Activator.CreateInstance(mappings[xmlName]);
		}
		
		return null;
	}
}
