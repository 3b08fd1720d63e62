/*
 * Turns a loot amount into an energy refill reward.
 */
using UnityEngine;

public class LootSubEntryRefillEnergyDescription : LootSubEntryValueDescription
{
    protected override LootReward CreateLootReward( int amount )
    {
        return new LootRefillEnergyReward( amount );
    }
}
