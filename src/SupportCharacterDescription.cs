using System.Xml.Linq;
using UnityEngine;
using Utils;

/// <summary>
/// A support character (little helper): its prefabs, whether it is rare, and its levels.
/// </summary>
public class SupportCharacterDescription : ItemDescription
{
	/// <summary>
	/// Prefab names: the icon, the model that follows the penguin in the run, and the model shown
	/// in menus.
	/// </summary>
	public string iconPrefab;
	public string ingamePrefab;
	public string selectionPrefab;
	
	public bool rare;
	
	/// <summary>
	/// The levels (the "levels" child); without it, no levels.
	/// </summary>
	public PenguinLevelsDescription levels;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		iconPrefab = ParseStringXmlAttribute(element, "iconPrefab");
		ingamePrefab = ParseStringXmlAttribute(element, "ingamePrefab");
		selectionPrefab = ParseStringXmlAttribute(element, "selectionPrefab");
		rare = ParseBoolXmlAttribute(element, "rare");
		
		levels = new PenguinLevelsDescription();
		XElement levelsElement = element.Element("levels");
		if (levelsElement != null) {
			levels.InitializeFromXml(levelsElement);
		}
	}
	
	public int maxLevel
	{
		get { return levels.maxLevel; }
	}
	
	public override Item.BaseItem CreateItem()
	{
		return new SupportCharacter(this);
	}
	
	public override GameObject CreateIcon(Transform attachToParent)
	{
		return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
	}
}
