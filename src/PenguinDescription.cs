using System;
using System.Xml.Linq;
using UnityEngine;
using Utils;

/// <summary>
/// A playable penguin: its prefabs, its energy (hearts), what a refill costs, its levels, and
/// when the shop offers it.
/// </summary>
public class PenguinDescription : ItemDescription
{
	/// <summary>
	/// Prefab names: the model on the selection screen, the model in the run, and the icon.
	/// </summary>
	public string selectionPenguinName;
	public string ingamePenguinName;
	public string iconPrefab;
	
	/// <summary>
	/// False for a penguin left out of the shop's list (see PenguinDatabase).
	/// </summary>
	public bool inShop;
	
	/// <summary>
	/// Hearts when full, and the seconds it takes one heart to come back.
	/// </summary>
	public int maxEnergy;
	public int energyRegenSeconds;
	
	/// <summary>
	/// What refilling the hearts costs (the "buyEnergyCost" child).
	/// </summary>
	public CostGroupDescription buyEnergyCost;
	
	/// <summary>
	/// The levels (the "levels" child); without it, no levels.
	/// </summary>
	public PenguinLevelsDescription levels;
	
	/// <summary>
	/// When the shop offers the penguin (the "shopTimes" child); null when it always does.
	/// </summary>
	public QuestTimeGroupDescription shopTimeGroup;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		selectionPenguinName = ParseStringXmlAttribute(element, "selectionPenguinName");
		ingamePenguinName = ParseStringXmlAttribute(element, "ingamePenguinName");
		iconPrefab = ParseStringXmlAttribute(element, "iconPrefab");
		inShop = ParseBoolXmlAttribute(element, "inShop", true);
		maxEnergy = ParseIntXmlAttribute(element, "maxEnergy");
		energyRegenSeconds = ParseIntXmlAttribute(element, "energyRegenSeconds");
		
		buyEnergyCost = ParseCostGroupFromChildXmlElement(element, "buyEnergyCost");
		
		levels = new PenguinLevelsDescription();
		XElement levelsElement = element.Element("levels");
		if (levelsElement != null) {
			levels.InitializeFromXml(levelsElement);
		}
		
		XElement shopTimesElement = element.Element("shopTimes");
		if (shopTimesElement != null) {
			shopTimeGroup = new QuestTimeGroupDescription();
			shopTimeGroup.InitializeFromXml(shopTimesElement);
		}
	}
	
	public bool IsTimeLimited()
	{
		return shopTimeGroup != null;
	}
	
	/// <summary>
	/// True when the shop offers the penguin now.
	/// </summary>
	public bool AvailableInShop()
	{
		return shopTimeGroup == null || shopTimeGroup.GetActiveQuestTime(DateTime.Now) != null;
	}
	
	/// <summary>
	/// When the shop's current offer of a time-limited penguin ends; now itself when the shop does
	/// not offer it at that time.
	/// </summary>
	public DateTime GetShopExpireDate(DateTime now)
	{
		DateTime? endDateTime = shopTimeGroup.GetActiveEndDateTime(now);
		if (endDateTime != null) {
			return endDateTime.Value;
		}
		return now;
	}
	
	/// <summary>
	/// Hides the clothing parts of the penguin model that the local player does not wear.
	/// </summary>
	public void SetupPenguinParts(GameObject penguinGameObject)
	{
		foreach (string partName in ClothingItemDatabase.GetUnusedPenguinPartNames(id)) {
			foreach (GameObject part in GameObjectUtils.FindChildrenWithName(penguinGameObject, partName)) {
				part.SetActive(false);
			}
		}
	}
	
	public override Item.BaseItem CreateItem()
	{
		return new PenguinItem(this);
	}
	
	public override GameObject CreateIcon(Transform attachToParent)
	{
		return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
	}
}
