/*
 * Debug action that reads an integer amount from its XML and, when triggered, adds it straight to
 * the local player's coins field.
 */
using UnityEngine;
using System.Xml.Linq;

public class AddCoinsDebugDescription : DebugActionDescription
{
	public int amount;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		amount = ParseIntXmlAttribute(element, "amount", 0);
	}

	public override void Start ()
	{
		MainController.instance.localPlayer.coins += amount;
	}
}
