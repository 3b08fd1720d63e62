/*
 * Describes a mystery box item. It reads an icon prefab name, a requirement group and a loot table
 * from XML, and builds its icon from that prefab. It turns the loot table into either plain
 * rewards or loots tagged with an earn event source.
 */
using System.Xml.Linq;
using System.Collections.Generic;
using UnityEngine;

public class MysteryBoxDescription : ItemDescription
{
	public string iconPrefabName;
	
	public Requirements.RequirementGroup requirements;
	
	public Lootable lootable;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		iconPrefabName = ParseStringXmlAttribute(element, "iconPrefab");
		
		requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
		
		lootable = Lootable.ParseXml(element, "loot");
	}
	
	public override GameObject CreateIcon(Transform attachToParent)
	{
		return Utils.GameObjectUtils.InstantiateGameObject(iconPrefabName, attachToParent);
	}
	
	public List<LootReward> CreateLootRewards()
	{
		// Both creators return null when no loot table was parsed, so callers need to check the
		// result.
		if (lootable != null) {
			return lootable.lootDescription.CreateLootRewards();
		}
		else {
			return null;
		}
	}
	
	public Loots CreateLoots(EarnEventSource eventSource)
	{
		if (lootable != null)
		{
			return lootable.lootDescription.CreateLoots(eventSource);
		}
		else
		{
			return null;
		}
	}
}
