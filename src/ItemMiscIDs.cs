/// <summary>
/// Ids of descriptions the code names as plain ints.
/// </summary>
public static class ItemMiscIDs
{
	/// <summary>
	/// The gift sent to friends (a GiftDescription).
	/// </summary>
	public const int ANY_GIFT = 40001;
}
