/*
 * Coin pickup definition that adds a coins attribute (default 0) to the base attributes and
 * attaches a CoinPickup component.
 */
using Utils;
using UnityEngine;
using System.Xml.Linq;

public class CoinPickupDescription : GamePickupDescription
{
	public int coins;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		coins = Description.ParseIntXmlAttribute(element, "coins", 0);
	}

	public override Pickup AddPickupComponent(GameObject gameObject)
	{
		return gameObject.AddComponent<CoinPickup>();
	}
}
