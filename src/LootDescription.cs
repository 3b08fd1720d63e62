using System.Collections.Generic;
using System.Xml.Linq;
using Utils;

/* Every Description element that links another Description element must allow for being specified as a direct child OR
 * linking another related element. This can be done through loading the "linked" element in on request, or through the
 * DescriptionDBLoader assigning the child elements to the parent element. The purpose is to bypass the 65K limit within
 * XCode.
 */

/* PROBABILITY ASSIGNMENT:
 * 
 * LootEntryDescription: the first probability is comapared for each reward.
 * 
 * LootSubEntryGroupDescription: the lootSubEntry weights are used
 */

// A description of a list of items/helpers/coins/cash that can be given to the user after a quest.
public class LootDescription : Description
{
    public List<LootEntryDescription> entries;

    public LootDescription()
    {
    }

    public LootDescription(List<LootEntryDescription> entries)
    {
        this.entries = entries;
    }

    /// <summary>
    /// Only child elements named "entry" are read; the list stays null when there are none.
    /// </summary>
    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);

        foreach (XElement childElement in element.Elements())
        {
            if (childElement != null && childElement.Name == "entry")
            {
                LootEntryDescription lootEntryDescription = new LootEntryDescription();
                lootEntryDescription.InitializeFromXml(childElement);
                if (entries == null)
                {
                    entries = new List<LootEntryDescription>();
                }
                entries.Add(lootEntryDescription);
            }
        }
    }

    // Creates the list of lootRewards for this Loots.
    public List<LootReward> CreateLootRewards()
    {
        // Each entry is rolled on its own against a 0 to 100 range, so several entries, or none,
        // can drop. A chance of 100 or more always drops, assuming RangeFloat never goes above
        // 100.
        List<LootReward> lootRewards = new List<LootReward>();
        if (entries != null)
        {
            foreach (LootEntryDescription entry in entries)
            {
                // The comparison uses <=, so a chance of 0 can still drop if the roll comes out
                // exactly 0.
                if (RandomUtils.RangeFloat(0f, 100f) <= entry.chance)
                {
                    lootRewards.Add(entry.CreateLootReward());
                }
            }
        }
        return lootRewards;
    }

    public Loots CreateLoots(EarnEventSource eventSource)
    {
        Loots loots = new Loots();
        // A null source is replaced by an Others source, so reward earn events always have a
        // source.
        if (eventSource == null)
        {
            loots.eventSource = new EarnEventSource(EarnEventSourceType.Others);
        }
        else
        {
            loots.eventSource = eventSource;
        }
        // Each call makes a fresh random roll.
        loots.rewards = CreateLootRewards();
        return loots;
    }

    public List<ItemDescription> GetPossibleItems()
    {
        List<ItemDescription> itemDescriptions = new List<ItemDescription>();
        foreach (LootSubEntryItemDescription subEntry in GetPossibleItemEntries())
        {
            itemDescriptions.Add(subEntry.itemDescription);
        }
        return itemDescriptions;
    }

    public List<LootSubEntryItemDescription> GetPossibleItemEntries()
    {
        List<LootSubEntryItemDescription> actualEntries = new List<LootSubEntryItemDescription>();
        // A description with no entries has no items, and the lookups below find nothing in it.
        if (entries == null)
        {
            return actualEntries;
        }
        foreach (LootEntryDescription entry in entries)
        {
            List<LootSubEntryItemDescription> subEntriesOfTypeItem = entry.subEntryGroup.GetEntries<LootSubEntryItemDescription>();
            foreach (LootSubEntryItemDescription subEntryItem in subEntriesOfTypeItem)
            {
                actualEntries.Add(subEntryItem);
            }
        }
        return actualEntries;
    }

    public ItemDescription GetPossibleItem()
    {
        LootSubEntryItemDescription lootSubEntryItem = GetFirstSubEntryDescription<LootSubEntryItemDescription>();
        if (lootSubEntryItem != null)
        {
            return lootSubEntryItem.itemDescription;
        }
        return null;
    }

    // This returns the first loot description of this type within this description.
    public T GetFirstSubEntryDescription<T>() where T : LootSubEntryDescription
    {
        // Reports the first matching sub-entry in document order, ignoring chance and weight.
        if (entries == null)
        {
            return null;
        }
        foreach (LootEntryDescription entry in entries)
        {
            T subEntry = entry.subEntryGroup.GetEntry<T>();
            if (subEntry != null)
            {
                return subEntry;
            }
        }
        return null;
    }

    public int GetCoin()
    {
        LootSubEntryCoinDescription lootSubEntryCoin = GetFirstSubEntryDescription<LootSubEntryCoinDescription>();
        if (lootSubEntryCoin != null)
        {
            // GetValue rolls a random amount when min and max differ, so this can vary between
            // calls.
            return lootSubEntryCoin.GetValue();
        }
        return 0;
    }

    public int GetCash()
    {
        LootSubEntryCashDescription lootSubEntryCash = GetFirstSubEntryDescription<LootSubEntryCashDescription>();
        if (lootSubEntryCash != null)
        {
            return lootSubEntryCash.GetValue();
        }
        return 0;
    }

    public int GetHelperCount()
    {
        LootSubEntryHelperCountDescription lootSubEntryHelperCount = GetFirstSubEntryDescription<LootSubEntryHelperCountDescription>();
        if (lootSubEntryHelperCount != null)
        {
            return lootSubEntryHelperCount.GetValue();
        }
        return 0;
    }
}
