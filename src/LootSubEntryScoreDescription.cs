/*
 * Turns a loot amount into a score reward.
 */
using UnityEngine;

public class LootSubEntryScoreDescription : LootSubEntryValueDescription
{
    protected override LootReward CreateLootReward( int amount )
    {
        return new LootScoreReward( amount );
    }
}
