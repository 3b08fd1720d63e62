namespace Item {
	/// <summary>
	/// A runtime part of an item, made by its ItemComponentDescription.
	/// </summary>
	public abstract class ItemComponent {
	}
}
