using System.Xml.Linq;
using UnityEngine;
using Utils;

/// <summary>
/// A free reward offer in the shop's free tab: its texts (the name and description attributes
/// are text keys), icon, background sprite, the platforms it runs on, the page it opens (url) and
/// the loot it gives.
/// </summary>
public class FreeOfferDescription : ItemDescription
{
	public string descriptionText;
	
	public string iconPrefab;
	
	/// <summary>
	/// Null keeps the entry's own background sprite.
	/// </summary>
	public string bgSprite;
	
	public string url;
	
	public RuntimePlatformGroup[] platformGroups;
	
	public Lootable lootable;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		descriptionText = ParseStringXmlAttribute(element, "description");
		iconPrefab = ParseStringXmlAttribute(element, "iconPrefab");
		bgSprite = ParseStringXmlAttribute(element, "bgSprite");
		url = ParseStringXmlAttribute(element, "url");
		platformGroups = ParseRuntimePlatformGroupsFromChildXmlElement(element, "platform");
		lootable = Lootable.ParseXml(element, "loot");
	}
	
	/// <summary>
	/// True when one of the "platform" children names the running platform's group.
	/// </summary>
	public bool IsAvailableOnCurrentPlatform()
	{
		return RuntimePlatformUtils.MatchCurrentPlatformGroups(platformGroups);
	}
	
	public Item.FreeOfferItem CreateFreeOfferItem()
	{
		return new Item.FreeOfferItem(this);
	}
	
	public override Item.BaseItem CreateItem()
	{
		return CreateFreeOfferItem();
	}
	
	public override GameObject CreateIcon(Transform attachToParent)
	{
		return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
	}
}
