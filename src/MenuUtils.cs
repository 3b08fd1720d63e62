using UnityEngine;
using Utils;

/// <summary>
/// Fills the common parts of menu entries: a price or reward shown as an icon in a container and
/// a label.
/// </summary>
public static class MenuUtils
{
	/// <summary>
	/// Shows the first cost of the item's cost group, as CostGroupDescription.GotoFirstNotEnoughMenu
	/// does; an item without costs leaves the container and label as they are.
	/// </summary>
	public static void SetPrice(ItemDescription itemDescription, Transform iconContainer, UILabel label)
	{
		CostDescription[] costs = itemDescription.cost.costs;
		if (costs != null && costs.Length > 0)
		{
			SetPrice(costs[0], iconContainer, label);
		}
	}

	/// <summary>
	/// A cost that depends on the player (a wrapper cost) is shown as it is for the local player
	/// now. The icon replaces whatever the container held; the label shows the amount for a coin
	/// or cash cost, else the cost's description.
	/// </summary>
	public static void SetPrice(CostDescription cost, Transform iconContainer, UILabel label)
	{
		LocalPlayer player = MainController.instance.localPlayer;
		WrapperCostDescription wrapperCost = cost as WrapperCostDescription;
		if (wrapperCost != null)
		{
			cost = wrapperCost.GetActualCost(player);
		}

		GameObjectUtils.DestroyAllChildren(iconContainer);
		GameObject icon = cost.CreateIcon(iconContainer);
		if (icon != null)
		{
			GameObjectUtils.SetLayerRecursively(icon, iconContainer.gameObject.layer);
		}

		AmountCostDescription amountCost = cost as AmountCostDescription;
		if (amountCost != null)
		{
			label.text = amountCost.amount.ToString();
		}
		else
		{
			label.text = cost.GetDescription(player);
		}
	}

	/// <summary>
	/// The reward's icon replaces whatever the container held; the label shows the reward's name.
	/// </summary>
	public static void SetLootReward(LootReward lootReward, Transform iconContainer, UILabel label)
	{
		GameObjectUtils.DestroyAllChildren(iconContainer);
		GameObject icon = lootReward.CreateIcon(iconContainer);
		if (icon != null)
		{
			GameObjectUtils.SetLayerRecursively(icon, iconContainer.gameObject.layer);
		}
		label.text = lootReward.GetName();
	}

	/// <summary>
	/// A new object named after the sprite, holding a UISprite of that name at its natural size,
	/// under the parent and on the parent's layer.
	/// </summary>
	public static GameObject CreateSpriteIcon(string spriteName, Transform parent)
	{
		GameObject icon = new GameObject(spriteName);
		GameObjectUtils.AttachGameObjectToParent(icon.transform, parent, true);
		icon.layer = parent.gameObject.layer;

		UISprite sprite = icon.AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		sprite.MakePixelPerfect();
		return icon;
	}
}
