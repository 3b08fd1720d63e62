using System;
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;
using Requirements;
using Utils;

/// <summary>
/// An in-app purchase: the store product (skuId), its texts, the items it gives, and when it is
/// offered. Buying it gives each of its items and the IAP itself, so a non-consumable IAP is
/// bought once; a consumable one can be bought again. A running IAP discount swaps the items for
/// the discount's item (a bigger pack for the same price).
/// </summary>
public class IAPDescription : ItemDescription
{
	/// <summary>
	/// The store's product id.
	/// </summary>
	public string skuId;

	/// <summary>
	/// Text key of the offer's description; null when it has none.
	/// </summary>
	public string description;

	/// <summary>
	/// Sprite name of the shop row's background; null keeps the row's own.
	/// </summary>
	public string bgSprite;

	/// <summary>
	/// Prefab of the icon; null shows the first item's icon.
	/// </summary>
	public string iconPrefab;

	public bool consumable;

	public bool hideInShop;

	/// <summary>
	/// The price in cents (the shop shows it as ￥ when the store gives none).
	/// </summary>
	public float defaultUSD;

	/// <summary>
	/// The ids of the items bought, in order.
	/// </summary>
	public List<int> itemDescriptionIds;

	/// <summary>
	/// Null when the IAP is always offered.
	/// </summary>
	public RequirementGroup requirements;

	public RuntimePlatformGroup[] platformGroups;

	/// <summary>
	/// Set by UpdateItemDiscount.
	/// </summary>
	public bool isDiscounted;
	public IAPDiscountDescription iapDiscountDescription;

	private List<ItemDescription> _defaultItemDescription;
	private List<ItemDescription> discountItemDescriptions;

	/// <summary>
	/// Reads the attributes skuId, description, bgSprite, iconPrefab, consumable, hideInShop and
	/// defaultUSD, the "itemId" children (the items bought), the "requirements" child and the
	/// "platform" children.
	/// </summary>
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		skuId = ParseStringXmlAttribute(element, "skuId");
		description = ParseStringXmlAttribute(element, "description");
		bgSprite = ParseStringXmlAttribute(element, "bgSprite");
		iconPrefab = ParseStringXmlAttribute(element, "iconPrefab");
		consumable = ParseBoolXmlAttribute(element, "consumable");
		hideInShop = ParseBoolXmlAttribute(element, "hideInShop");
		defaultUSD = ParseFloatXmlAttribute(element, "defaultUSD");

		itemDescriptionIds = new List<int>();
		foreach (string itemId in ParseStringsFromChildXmlElement(element, "itemId"))
		{
			itemDescriptionIds.Add(int.Parse(itemId));
		}

		requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
		platformGroups = ParseRuntimePlatformGroupsFromChildXmlElement(element, "platform");
	}

	/// <summary>
	/// The items bought without a discount, looked up on first use.
	/// </summary>
	public List<ItemDescription> defaultItemDescription
	{
		get
		{
			if (_defaultItemDescription == null)
			{
				_defaultItemDescription = new List<ItemDescription>();
				foreach (int itemDescriptionId in itemDescriptionIds)
				{
					_defaultItemDescription.Add(DescriptionDatabase.FindDescription<ItemDescription>(itemDescriptionId));
				}
			}
			return _defaultItemDescription;
		}
	}

	/// <summary>
	/// The items the IAP gives now: the discount's item while discounted.
	/// </summary>
	public List<ItemDescription> itemDescriptions
	{
		get
		{
			if (isDiscounted)
			{
				return discountItemDescriptions;
			}
			return defaultItemDescription;
		}
	}

	/// <summary>
	/// Looks for an IAP discount linked to this IAP that runs at the given time; the first one
	/// found applies.
	/// </summary>
	public void UpdateItemDiscount(DateTime now)
	{
		isDiscounted = false;
		iapDiscountDescription = null;
		discountItemDescriptions = null;

		foreach (IAPDiscountDescription discount in DescriptionDatabase.FindDescriptions<IAPDiscountDescription>())
		{
			if (discount.linkedIAPId == id && discount.IsAvailable(now))
			{
				isDiscounted = true;
				iapDiscountDescription = discount;
				discountItemDescriptions = new List<ItemDescription>();
				discountItemDescriptions.Add(DescriptionDatabase.FindDescription<ItemDescription>(discount.itemId));
				return;
			}
		}
	}

	/// <summary>
	/// The exclusive item the offer holds (its "exclusiveItem" component), or null.
	/// </summary>
	public ExclusiveItemComponentDescription exclusiveItemComponentDescription
	{
		get
		{
			foreach (ItemComponentDescription component in components)
			{
				ExclusiveItemComponentDescription exclusiveItemComponent = component as ExclusiveItemComponentDescription;
				if (exclusiveItemComponent != null)
				{
					return exclusiveItemComponent;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// True when one of the "platform" children names the running platform's group.
	/// </summary>
	public bool IsAvailableOnCurrentPlatform()
	{
		return RuntimePlatformUtils.MatchCurrentPlatformGroups(platformGroups);
	}

	public bool IsAvailableToPurchase()
	{
		return IsAvailableToPurchase(null);
	}

	/// <summary>
	/// True while the requirements hold and, for a non-consumable IAP, the local player has not
	/// bought it yet.
	/// </summary>
	public bool IsAvailableToPurchase(RequirementContext context)
	{
		if (requirements != null && !requirements.IsSatisfied(context))
		{
			return false;
		}
		return consumable || !MainController.instance.localPlayer.OwnsItem(this);
	}

	public override GameObject CreateIcon(Transform attachToParent)
	{
		if (iconPrefab != null)
		{
			return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
		}
		if (itemDescriptions.Count > 0)
		{
			return itemDescriptions[0].CreateIcon(attachToParent);
		}
		return null;
	}
}
