/*
 * Describes one debug menu row. The first child element of its XML that DebugXmlToTypeMappings
 * maps to a DebugDescription becomes debug, and the row's name joins this description's name with
 * debug's name.
 */
using UnityEngine;
using System.Xml.Linq;

public class DebugEntryDescription : Description
{
	public DebugDescription debug;
	
	public override string name
	{
		get 
		{
			return base.name + debug.name;
		}
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		foreach(XElement childElement in element.Elements())
		{
			if(childElement == null)
			{
				continue;
			}
			
			DebugDescription newDebug = DebugXmlToTypeMappings.CreateInstanceFromXmlName(childElement.Name.ToString()) as DebugDescription;
			if(newDebug != null)
			{
				newDebug.InitializeFromXml(childElement);
				
				debug = newDebug;
				
				// Later children are ignored, and if no child maps, debug stays null.
				break;
			}
		}
	}
}
