/*
 * Turns a loot amount into a token reward.
 */
using UnityEngine;

public class LootSubEntryTokenDescription : LootSubEntryValueDescription
{
    protected override LootReward CreateLootReward( int amount )
    {
        return new LootTokenReward( amount );
    }
}
