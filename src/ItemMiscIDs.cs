/// <summary>
/// Ids of descriptions the code names as plain ints.
/// </summary>
public static class ItemMiscIDs
{
	/* The gift sent to friends (a GiftDescription). */
	public const int ANY_GIFT = 40001;
}
