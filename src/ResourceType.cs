/// <summary>
/// The player's two currencies: Gold is coins, Gems is cash (shown as diamonds).
/// </summary>
public enum ResourceType
{
	Gold,
	Gems
}
