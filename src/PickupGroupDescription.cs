/*
 * Weighted pickup group: each child pickup element becomes an entry, weights are refreshed against
 * a level context, and GetGamePickup picks one entry by weight and resolves it, descending into
 * nested groups.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Utils;

public class PickupGroupDescription : PickupDescription
{
	public List<PickupGroupEntryDescription> entries;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		// The list is rebuilt, so initializing twice does not duplicate entries.
		entries = new List<PickupGroupEntryDescription>();
		foreach (XElement pickupElement in element.Elements("pickup"))
		{
			PickupGroupEntryDescription entry = new PickupGroupEntryDescription();
			entry.InitializeFromXml(pickupElement);
			entries.Add(entry);
		}
	}

	/// <summary>
	/// Call this before GetGamePickup so the weights reflect the current level.
	/// </summary>
	public void RefreshWeight(LevelContext levelContext)
	{
		foreach (PickupGroupEntryDescription entry in entries)
		{
			entry.RefreshWeight(levelContext);
		}
	}

	public bool AreAllEntriesZeroWeight()
	{
		foreach (PickupGroupEntryDescription entry in entries)
		{
			if (entry.weight != 0)
			{
				return false;
			}
		}
		// An empty group also counts as all zero.
		return true;
	}

	public override GamePickupDescription GetGamePickup()
	{
		float[] weights = new float[entries.Count];
		for (int i = 0; i < entries.Count; ++i)
		{
			weights[i] = entries[i].weight;
		}

		int selectedPickupIndex = RandomUtils.PickRandomWeightedFloats(weights);
		// -1 means the random pick chose nothing; the caller then gets null.
		if (selectedPickupIndex != -1)
		{
			return entries[selectedPickupIndex].pickupDescription.GetGamePickup();
		}
		else
		{
			return null;
		}
	}
}
