/*
 * Debug action that reads an integer amount from its XML, defaulting to 0, and credits it to the
 * local player through AddCash when triggered.
 */
using UnityEngine;
using System.Xml.Linq;

public class AddCashDebugDescription : DebugActionDescription
{
	public int amount;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		amount = ParseIntXmlAttribute(element, "amount", 0);
	}

	public override void Start ()
	{
		MainController.instance.localPlayer.AddCash(amount);
	}
}
