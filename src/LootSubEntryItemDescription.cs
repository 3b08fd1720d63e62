/*
 * A loot entry that grants count copies of one item. The item id, count and weight are read from
 * XML.
 */
using UnityEngine;
using System.Xml.Linq;

public class LootSubEntryItemDescription : LootSubEntryDescription
{
    private ItemDescriptionLoader descriptionLoader;

    public int count;

    override public void InitializeFromXml( XElement element )
    {
        base.InitializeFromXml( element );
        // Missing attributes default to item id 0, count 1 and weight 0.
        descriptionLoader = new ItemDescriptionLoader( ParseIntXmlAttribute( element, "itemId", 0 ) );
        count = ParseIntXmlAttribute( element, "count", 1 );
        weight = ParseIntXmlAttribute( element, "weight", 0 );
    }

    public ItemDescription itemDescription
    {
        // Resolved through the loader built from the parsed item id.
        get { return descriptionLoader.itemDescription; }
    }

    override public LootReward CreateLootReward()
    {
        return new LootItemReward( itemDescription, count );
    }
}
