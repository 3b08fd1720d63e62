using System.Xml.Linq;

// Base class for a description of a reward.
public abstract class LootSubEntryValueDescription : LootSubEntryDescription
{
    // Minimum random amount that the lootreward value can contain.
    public int min;

    // Maximum random amount that the lootreward value can contain.
    public int max;

    // Subclasses should create an instance of the reward with the specific value.
    protected abstract LootReward CreateLootReward(int amount);

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        // When only one of min or max is given, the other copies it, which gives a fixed amount.
        // When neither is given, both stay 0.
        if (element.Attribute("min") != null)
        {
            min = ParseIntXmlAttribute(element, "min");
            max = ParseIntXmlAttribute(element, "max", min);
        }
        else if (element.Attribute("max") != null)
        {
            max = ParseIntXmlAttribute(element, "max");
            min = ParseIntXmlAttribute(element, "min", max);
        }
    }

    public int GetValue()
    {
        if (max > min)
        {
            // Adds 1 because the upper bound is exclusive, so max itself can be rolled. For
            // example, min 5 and max 7 give 5, 6 or 7.
            return Utils.RandomUtils.RangeInt(min, max + 1);
        }
        return min;
    }

    public override LootReward CreateLootReward()
    {
        return CreateLootReward(GetValue());
    }
}
