/*
 * Prices an in-game extra life in cash according to how many extra lives the current game has
 * already used. The ordered list of cash costs is read from entry children.
 */
using System.Xml.Linq;
using System.Collections.Generic;

public class IngameExtraLifeCostDescription : WrapperCostDescription
{
	public List<int> cashCosts;

	private CashCostDescription cachedCashCostDescription;
	
	public override void InitializeFromXml (XElement element)
	{
		base.InitializeFromXml (element);
		
		cashCosts = new List<int>();
		
		foreach (var childElement in element.Elements("entry"))
		{
			var cashCost = ParseIntXmlAttribute(childElement, "cash");
			cashCosts.Add(cashCost);
		}
	}
	
	public override CostDescription GetActualCost(LocalPlayer player)
	{
		// get number of extra lifes used already
		int extraLifeUsed = 0;
		
		// Outside a running game the count stays 0, so the first entry's price is used.
		if (MainGame.instance != null) {
			extraLifeUsed = MainGame.instance.extraLifeUsed;
		}
		
		return GetCashCostDescription(extraLifeUsed);
	}
	
	CashCostDescription GetCashCostDescription(int extraLifeUsed)
	{		
		if (cachedCashCostDescription == null) {
			cachedCashCostDescription = new CashCostDescription();
		}
		
		int index = extraLifeUsed;
		// Counts past the end of the list reuse the last entry: with costs 10, 20 and 40, the
		// fourth life and every later one cost 40. An empty list makes the index -1, and the
		// lookup throws.
		if (index >= cashCosts.Count) {
			index = cashCosts.Count - 1;
		}
		
		// The single cached instance is overwritten on each call, so any cost returned earlier
		// changes too.
		cachedCashCostDescription.amount = cashCosts[index];

		return cachedCashCostDescription;
	}
}
