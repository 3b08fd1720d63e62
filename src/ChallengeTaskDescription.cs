/*
 * Abstract description for a challenge task, reading an optional icon prefab path and a loot
 * definition from XML. Subclasses create the matching ChallengeTask.
 */
using System.Xml.Linq;
using Requirements;
using UnityEngine;
using Utils;

public abstract class ChallengeTaskDescription : Description
{
	public string iconPrefab;
	public RequirementGroup requirements;
	public Lootable lootable;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		iconPrefab = ParseStringXmlAttribute(element, "iconPrefab", null);
		lootable = Lootable.ParseXml(element, "loot");
	}

	public GameObject CreateIcon(Transform attachToParent)
	{
		// Without an iconPrefab attribute, no icon is created and null is returned.
		if (iconPrefab != null)
		{
			return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
		}

		return null;
	}

	public abstract ChallengeTask CreateChallengeTask();
}
