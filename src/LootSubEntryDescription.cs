using System.Xml.Linq;

// Base class of a description of an entry of a list of possible rewards.
public abstract class LootSubEntryDescription : Description
{
    // If this is the entry to give up, this is the weight given to that reward. Higher weights are more common.
    public int weight;

    // Whether the item can be found on the Hard difficulty.
    public bool rare;

    // Creates the instance of the LootReward.
    public abstract LootReward CreateLootReward();

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        // A missing weight parses as whatever ParseIntXmlAttribute returns by default; a weight of
        // 0 is never picked from a group with two or more entries.
        weight = ParseIntXmlAttribute(element, "weight");
        rare = ParseBoolXmlAttribute(element, "rare");
    }
}
