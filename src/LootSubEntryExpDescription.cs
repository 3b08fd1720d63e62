// instantiates: [child]SubEntry element in xml
// if you need to define your won SubEntry stuffs, subclass
public class LootSubEntryExpDescription : LootSubEntryValueDescription
{
	/// <summary>
	/// Each parsed amount becomes an experience reward.
	/// </summary>
	protected override LootReward CreateLootReward(int amount)
	{
		return new LootExpReward(amount);
	}
}
