/// <summary>
/// Turns a loot amount into a helper-count reward.
/// </summary>
internal class LootSubEntryHelperCountDescription : LootSubEntryValueDescription
{
    protected override LootReward CreateLootReward( int amount )
    {
        return new LootHelperCountReward( amount );
    }
}
