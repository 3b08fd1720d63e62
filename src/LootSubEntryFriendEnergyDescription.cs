/// <summary>
/// Turns a friend-energy sub-entry's amount into a LootFriendEnergyReward.
/// </summary>
public class LootSubEntryFriendEnergyDescription : LootSubEntryValueDescription
{
	protected override LootReward CreateLootReward(int amount)
	{
		return new LootFriendEnergyReward(amount);
	}
}
