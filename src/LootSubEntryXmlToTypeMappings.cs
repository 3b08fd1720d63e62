/*
 * Maps the XML element names of loot sub-entries to their description classes, and creates a new
 * instance from a name. The table is filled once, in the static constructor, before first use.
 * Lookups use the dictionary's default case-sensitive string comparison, so "Item" does not match
 * "item".
 */
using UnityEngine;
using System.Collections.Generic;

public class LootSubEntryXmlToTypeMappings
{
    /// <summary>
    /// Public and mutable, so entries added elsewhere become creatable as well; Add throws on a
    /// name that is already present.
    /// </summary>
    static public Dictionary<string, System.Type> mappings;

    static LootSubEntryXmlToTypeMappings()
    {
        mappings = new Dictionary<string, System.Type>();
        mappings.Add( "item", typeof( LootSubEntryItemDescription ) );
        mappings.Add( "coin", typeof( LootSubEntryCoinDescription ) );
        mappings.Add( "cash", typeof( LootSubEntryCashDescription ) );
        mappings.Add( "exp", typeof( LootSubEntryExpDescription ) );
        mappings.Add( "score", typeof( LootSubEntryScoreDescription ) );
        mappings.Add( "token", typeof( LootSubEntryTokenDescription ) );
        mappings.Add( "group", typeof( LootSubEntryGroupDescription ) );
        mappings.Add( "friendEnergy", typeof( LootSubEntryFriendEnergyDescription ) );
        mappings.Add( "refillEnergy", typeof( LootSubEntryRefillEnergyDescription ) );
        mappings.Add( "helperCount", typeof( LootSubEntryHelperCountDescription ) );
    }

    static public LootSubEntryDescription CreateLootSubEntryDescriptionFromXmlName( string xmlName )
    {
        // An unknown name returns null rather than throwing.
        if ( mappings.ContainsKey( xmlName ) )
        {
            // Uses the mapped type's parameterless constructor. The as cast yields null if a
            // mapped type is not a LootSubEntryDescription.
            return System.Activator.CreateInstance( mappings[xmlName] ) as LootSubEntryDescription;
        }
        else
        {
            return null;
        }
    }
}
