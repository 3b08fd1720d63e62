/*
 * Star pickup definition that adds a stars attribute (default 0) to the base attributes and
 * attaches a StarPickup component.
 */
using System.ComponentModel;
using System.Xml.Linq;
using UnityEngine;

public class StarPickupDescription : GamePickupDescription
{
	public int stars;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		stars = Description.ParseIntXmlAttribute(element, "stars", 0);
	}

	public override Pickup AddPickupComponent(GameObject gameObject)
	{
		return gameObject.AddComponent<StarPickup>();
	}
}
