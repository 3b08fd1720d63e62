using System.Xml.Linq;

// A description of a possible reward to give the user after completing a quest.
public class LootEntryDescription : Description
{
    // Description of the subEntry.
    public LootSubEntryGroupDescription subEntryGroup;

    // The chance that the subEntries within this entry can be chosen.
    public float chance;

    public LootEntryDescription()
    {
    }

    public LootEntryDescription(LootSubEntryGroupDescription subEntryGroup, float chance)
    {
        this.subEntryGroup = subEntryGroup;
        this.chance = chance;
    }

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        // When the chance attribute is missing, it defaults to 100, meaning the entry always
        // rolls.
        chance = ParseFloatXmlAttribute(element, "chance", 100);

        // The entry element itself is parsed as the group, so sub-entries are direct children of
        // the entry.
        subEntryGroup = new LootSubEntryGroupDescription();
        subEntryGroup.InitializeFromXml(element);
    }

    public LootReward CreateLootReward()
    {
        return subEntryGroup.CreateLootReward();
    }
}
