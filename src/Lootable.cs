using System.Xml.Linq;

/* A Lootable is something that can be looted for stuff.
 * 
 * A Lootable can contain a LootDescription (which can be shared),
 * or a direct link to another LootDescription (saving space).
 */

// The container of a LootDescription. The LootDescription can be shared between Lootables.
public class Lootable
{
    // Stores the LootDescriptionId when it is loaded, but not used yet. This is to improve load performance.
    private int linkedLootDescriptionId;

    // The LootDescription this Lootable references.
    private LootDescription _lootDescription;

    // Lootable created from description OR loaded when needed.
    public Lootable(LootDescription lootDescription)
    {
        this._lootDescription = lootDescription;
    }

    // Lootable created to link another LootDescription (used for saving space).
    public Lootable(int linkedLootDescriptionId)
    {
        this.linkedLootDescriptionId = linkedLootDescriptionId;
    }

    /// <summary>
    /// A nonzero lootId attribute wins over the child element. Returns null when the id is 0 and
    /// the child element is missing.
    /// </summary>
    public static Lootable ParseXml(XElement element, string childElementName = "loot")
    {
        int linkedLootDescriptionId = Description.ParseIntXmlAttribute(element, "lootId", 0);
        if (linkedLootDescriptionId == 0)
        {
            XElement childElement = element.Element(childElementName);
            if (childElement != null)
            {
                LootDescription lootDescription = new LootDescription();
                lootDescription.InitializeFromXml(childElement);
                return new Lootable(lootDescription);
            }
        }
        else
        {
            return new Lootable(linkedLootDescriptionId);
        }
        return null;
    }

    /// <summary>
    /// The linked description is resolved on first access and cached. An id of 0 means no link, so
    /// this stays null when no description was given.
    /// </summary>
    public LootDescription lootDescription
    {
        get
        {
            if (_lootDescription == null && linkedLootDescriptionId != 0)
            {
                _lootDescription = DescriptionDatabase.FindDescription<LootDescription>(linkedLootDescriptionId);
            }
            return _lootDescription;
        }
    }

    /// <summary>
    /// Returns null when no description can be found, so callers must check the result.
    /// </summary>
    public Loots CreateLoots(EarnEventSource eventSource)
    {
        if (lootDescription != null)
        {
            return lootDescription.CreateLoots(eventSource);
        }
        return null;
    }
}
