/// <summary>
/// A DescriptionLoader for an item id.
/// </summary>
public class ItemDescriptionLoader : DescriptionLoader
{
	public ItemDescriptionLoader(int itemId) : base(itemId)
	{
	}
	
	/// <summary>
	/// Null when the id names no description or one that is not an ItemDescription.
	/// </summary>
	public ItemDescription itemDescription
	{
		get { return description as ItemDescription; }
	}
}
