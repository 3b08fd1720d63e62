/// <summary>
/// Ids of item descriptions the code names (cast to int).
/// </summary>
public enum ConsumableItemIDs
{
	COIN_DOUBLER = 60015
}
