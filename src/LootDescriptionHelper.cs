public class LootDescriptionHelper
{
	/// <summary>
	/// Value of the first score sub-entry, or 0 when there is none.
	/// </summary>
	public static int GetScore(LootDescription lootDescription)
	{
		var lootSubEntryDescription = lootDescription.GetFirstSubEntryDescription<LootSubEntryScoreDescription>();
		if (lootSubEntryDescription != null)
		{
			return lootSubEntryDescription.GetValue();
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Value of the first token sub-entry, or 0 when there is none.
	/// </summary>
	public static int GetToken(LootDescription lootDescription)
	{
		var lootSubEntryDescription = lootDescription.GetFirstSubEntryDescription<LootSubEntryTokenDescription>();
		if (lootSubEntryDescription != null)
		{
			return lootSubEntryDescription.GetValue();
		}
		else
		{
			return 0;
		}
	}
}
