/*
 * Prices a booster in coins, starting from a default read from XML and changed by the latest
 * booster-cost upgrade of the player's last selected penguin.
 */
using System.Xml.Linq;
using UnityEngine;

public class BoosterCostDescription : WrapperCostDescription
{
	public int defaultCoinCost;

	private CoinCostDescription cachedCoinCostDescription;
	
	public override void InitializeFromXml (XElement element)
	{
		base.InitializeFromXml (element);
		
		defaultCoinCost = ParseIntXmlAttribute(element, "defaultCoinCost");
	}
	
	public override CostDescription GetActualCost(LocalPlayer player)
	{
		// One CoinCostDescription instance is reused and overwritten on every call, so a cost
		// returned earlier changes when GetActualCost runs again.
		if (cachedCoinCostDescription == null) {
			cachedCoinCostDescription = new CoinCostDescription();
		}

		cachedCoinCostDescription.amount = defaultCoinCost;
		
		if (player.lastSelectedPenguin != null)
		{
			var penguin = player.FindItem(player.lastSelectedPenguin) as PenguinItem;
			if (penguin != null)
			{
				var stat = penguin.GetLatestStatUpgradeDescription<BoosterCostStatUpgradeDescription>();
				if (stat != null)
				{
					// The modified value is floored: if ModifyValue returns 87.5, the cost becomes
					// 87.
					cachedCoinCostDescription.amount = Mathf.FloorToInt(stat.ModifyValue(cachedCoinCostDescription.amount));
				}
			}
		}
		
		return cachedCoinCostDescription;
	}
}
