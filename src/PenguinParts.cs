using UnityEngine;
using Utils;

/// <summary>
/// Optional parts of the penguin model, shown or hidden by name (for example the ladybug the
/// shrink powerup puts on the penguin).
/// </summary>
public static class PenguinParts
{
	/// <summary>
	/// Name of the child objects of the penguin model that make up the part.
	/// </summary>
	public const string LADYBUG = "ladybug";

	public static void ShowPart(GameObject penguinGameObject, string partName)
	{
		SetPartActive(penguinGameObject, partName, true);
	}

	public static void HidePart(GameObject penguinGameObject, string partName)
	{
		SetPartActive(penguinGameObject, partName, false);
	}

	private static void SetPartActive(GameObject penguinGameObject, string partName, bool active)
	{
		foreach (GameObject part in GameObjectUtils.FindChildrenWithName(penguinGameObject, partName))
		{
			part.SetActive(active);
		}
	}
}
