// instantiates: [child]SubEntry element in xml
// if you need to define your won SubEntry stuffs, subclass
public class LootSubEntryCoinDescription : LootSubEntryValueDescription
{
	/// <summary>
	/// Each parsed amount becomes a coin reward.
	/// </summary>
	protected override LootReward CreateLootReward(int amount)
	{
		return new LootCoinReward(amount);
	}
}
