namespace Social
{
	/// <summary>
	/// A gift or request a friend has sent the local player. A gift whose description has a
	/// requestItemId of 0 or more is a request: the friend asks for that gift.
	/// </summary>
	public class Gift
	{
		public GameUser sender;
		public GiftDescription giftDescription;
	}
}
