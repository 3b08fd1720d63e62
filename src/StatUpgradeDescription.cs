/*
 * Base for stat upgrades: subclasses supply display text, how a value is modified, and how two
 * upgrades of a type combine.
 */
using System;
using Utils;
using UnityEngine;

public abstract class StatUpgradeDescription : Description
{
	public virtual string iconPrefab
	{
		get { return null; }
	}

	public GameObject CreateIcon(Transform attachToParent)
	{
		if (iconPrefab != null)
		{
			// Returns null when the type has no icon prefab.
			return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
		}
		else
		{
			return null;
		}
	}

	public abstract string GetUpgradeText();

	public abstract float ModifyValue(float value);

	public StatUpgradeDescription Clone()
	{
		// The copy starts from a parameterless instance of the same runtime type and takes this
		// one's values through Merge, so only what Merge adds is carried over. Example: a rocket
		// with distance 50 copies as 0 + 50.
		StatUpgradeDescription statUpgradeDescription = Activator.CreateInstance(GetType()) as StatUpgradeDescription;
		statUpgradeDescription.Merge(this);
		return statUpgradeDescription;
	}
	public abstract void Merge(StatUpgradeDescription statUpgradeDescription);
}
