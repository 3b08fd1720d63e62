/// <summary>
/// What the player spent on; its name is sent with analytics events.
/// </summary>
public enum SpendEventSourceType
{
	Others,
	Gold,
	PurchaseBooster,
	BuySupportCharacter,
	IngameExtraLife
}
