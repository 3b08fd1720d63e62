/*
 * Reads a level number, its experience value and a loot table from the loot part of a level's XML
 * element.
 */
using System.Xml.Linq;
using UnityEngine;

public class LevelDescription : Description
{
	public int level;
	public int exp;
	public Lootable lootable;
	
	//
	// methods
	//
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		level = ParseIntXmlAttribute(element, "level");
		
		exp = ParseIntXmlAttribute(element, "exp");
		
		lootable = Lootable.ParseXml(element, "loot");
	}
}
