/*
 * Base for pickups that exist in the scene: it reads optional prefab names from XML and lets each
 * subclass attach its own Pickup component.
 */
using System.ComponentModel;
using System.Xml.Linq;
using UnityEngine;

public abstract class GamePickupDescription : PickupDescription
{
	public string pickupEffectPrefab;
	public string prefab;
	public string flyIconPrefab;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		// A missing attribute leaves null, which Pickup treats as "skip this effect or fly icon".
		prefab = Description.ParseStringXmlAttribute(element, "prefab", null);
		flyIconPrefab = Description.ParseStringXmlAttribute(element, "flyIconPrefab", null);
		pickupEffectPrefab = Description.ParseStringXmlAttribute(element, "pickupEffectPrefab", null);
	}

	public override GamePickupDescription GetGamePickup()
	{
		// A concrete pickup resolves to itself, which ends the recursion through nested pickup
		// groups.
		return this;
	}

	public virtual string GetPrefabName(LevelContext levelContext)
	{
		return prefab;
	}

	public abstract Pickup AddPickupComponent(GameObject gameObject);
}
