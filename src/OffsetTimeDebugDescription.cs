/*
 * Debug action that adds its XML amount, defaulting to 0, to DateTimeManager's timeOffset on each
 * trigger, so repeated clicks accumulate.
 */
using UnityEngine;
using System.Xml.Linq;

public class OffsetTimeDebugDescription : DebugActionDescription
{
	public int amount;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		amount = ParseIntXmlAttribute(element, "amount", 0);
	}

	public override void Start ()
	{
		DateTimeManager.instance.timeOffset += amount;
	}
}
