/// <summary>
/// Where something the player earned came from; its name is sent with analytics events.
/// </summary>
public enum EarnEventSourceType
{
	Others,
	Purchased,
	Challenge,
	StampCard,
	PromoCode
}
