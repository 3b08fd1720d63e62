/*
 * A loot sub entry that groups other sub entries parsed from the XML element's children, and picks
 * one of them by weight when asked for a reward. Groups can nest. GetEntries and GetEntry search
 * nested groups depth first, so a nested group's matches appear where that group sits in the list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

// A description that holds other LootSubEntryDescriptions.
public class LootSubEntryGroupDescription : LootSubEntryDescription
{
    // Actual list of entries within this group.
    public List<LootSubEntryDescription> entries;

    public LootSubEntryGroupDescription()
    {
    }

    public LootSubEntryGroupDescription(List<LootSubEntryDescription> entries)
    {
        this.entries = entries;
    }

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);

        entries = new List<LootSubEntryDescription>();

        foreach (XElement childElement in element.Elements())
        {
            if (childElement == null)
            {
                continue;
            }

            // Children for which the mapping returns null are ignored, so unknown element names
            // add no entry.
            LootSubEntryDescription lootSubEntryDescription = LootSubEntryXmlToTypeMappings.CreateLootSubEntryDescriptionFromXmlName(childElement.Name.ToString());
            if (lootSubEntryDescription != null)
            {
                // Found this sub entry type.
                lootSubEntryDescription.InitializeFromXml(childElement);
                entries.Add(lootSubEntryDescription);
            }
        }

        entries.TrimExcess();
    }

    public override LootReward CreateLootReward()
    {
        if (entries == null)
        {
            return null;
        }

        // A single entry is returned without consulting its weight, so even a weight of 0 still
        // yields it.
        if (entries.Count == 1)
        {
            return entries[0].CreateLootReward();
        }

        int totalWeight = 0;
        for (int i = 0; i < entries.Count; i++)
        {
            totalWeight += entries[i].weight;
        }

        // Example: weights 3, 1 and 6 total 10. A roll of 5 is not below 3 and leaves 2, is not
        // below 1 and leaves 1, then is below 6, so the third entry is chosen.
        int randomValue = Utils.RandomUtils.RangeInt(0, totalWeight);
        for (int i = 0; i < entries.Count; i++)
        {
            LootSubEntryDescription entry = entries[i];
            if (randomValue < entry.weight)
            {
                return entry.CreateLootReward();
            }
            randomValue -= entry.weight;
        }

        // Reached when the list is empty, or when no entry's weight covers the roll, such as a
        // roll of 0 with every weight 0.
        return null;
    }

    // Retrieves any entries within this group that are the specified type.
    public List<T> GetEntries<T>() where T : LootSubEntryDescription
    {
        List<T> entries = new List<T>();
        for (int i = 0; i < this.entries.Count; i++)
        {
            LootSubEntryGroupDescription groupSubEntry = this.entries[i] as LootSubEntryGroupDescription;
            if (groupSubEntry != null)
            {
                // A nested group is never added itself, only its matching descendants.
                entries.AddRange(groupSubEntry.GetEntries<T>());
            }
            else
            {
                T entry = this.entries[i] as T;
                if (entry != null)
                {
                    entries.Add(entry);
                }
            }
        }
        return entries;
    }

    // Retrieves the first entry within this group that is the specified type.
    public T GetEntry<T>() where T : LootSubEntryDescription
    {
        // Returns the first match in list order, searching a nested group fully before moving to
        // the next entry.
        for (int i = 0; i < entries.Count; i++)
        {
            T entry = null;
            LootSubEntryGroupDescription groupSubEntry = entries[i] as LootSubEntryGroupDescription;
            if (groupSubEntry != null)
            {
                entry = groupSubEntry.GetEntry<T>();
            }
            else
            {
                entry = entries[i] as T;
            }
            if (entry != null)
            {
                return entry;
            }
        }
        return null;
    }
}
