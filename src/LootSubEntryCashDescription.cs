// instantiates: [child]SubEntry element in xml
// if you need to define your won SubEntry stuffs, subclass
public class LootSubEntryCashDescription : LootSubEntryValueDescription
{
	/// <summary>
	/// Each parsed amount becomes a cash reward.
	/// </summary>
	protected override LootReward CreateLootReward(int amount)
	{
		return new LootCashReward(amount);
	}
}
