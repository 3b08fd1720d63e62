using System.Xml.Linq;
using System.Collections.Generic;

/// <summary>
/// Cost chosen by how many of itemId the player owns, from entries sorted ascending by count.
/// </summary>
public class ItemCountBasedCostDescription : WrapperCostDescription
{
	public struct CountAndCost
	{
		public int count;
		public CostDescription cost;
	}
	
	public List<CountAndCost> countAndCosts;
	
	public int itemId;
	
	public override void InitializeFromXml (XElement element)
	{
		base.InitializeFromXml (element);
		
		itemId = ParseIntXmlAttribute(element, "itemId");
		
		countAndCosts = new List<CountAndCost>();
		foreach (var childElement in element.Elements("entry"))
		{
			var countAndCost = new CountAndCost();
			countAndCost.count = ParseIntXmlAttribute(childElement, "count");
			
			// this element actually conatin one cost element instead of cost group, reuse the cost group parser
			var costs = CostGroupDescription.ParseCosts(childElement);
			// Only the first parsed cost of each entry is used.
			countAndCost.cost = costs[0];
			
			countAndCosts.Add(countAndCost);
		}
		countAndCosts.TrimExcess();
	}
	
	/// <summary>
	/// Needs at least one entry, and entries must be in ascending count order for the reverse scan
	/// to pick the right tier.
	/// </summary>
	public override CostDescription GetActualCost(LocalPlayer player)
	{
		// get item count first! max at the largest count value
		int count = GetItemCount(player, countAndCosts[countAndCosts.Count - 1].count);
		
		// iterate the cost from high to low count, return the highest that matches
		for (int i = countAndCosts.Count - 1; i >= 0; i--)
		{
			// E.g. counts 0,3,10 and 5 owned picks the cost for 3; fewer than the lowest count
			// returns null.
			if (count >= countAndCosts[i].count)
			{
				return countAndCosts[i].cost;	
			}
		}
		
		return null;	// not matched any
	}

	/// <summary>
	/// Virtual so subclasses can count differently; maxCount caps the count at the top tier.
	/// </summary>
	protected virtual int GetItemCount(LocalPlayer player, int maxCount)
	{
		return player.GetItemCount(itemId, maxCount);	
	}
}
