using Item;

/// <summary>
/// A part of an item's description named in its "components" child (see
/// ItemComponentXmlToTypeMappings); it may give the item a runtime component.
/// </summary>
public abstract class ItemComponentDescription : Description
{
	/// <summary>
	/// Returns the runtime component for the item, or null when this part adds none.
	/// </summary>
	public abstract ItemComponent CreateComponent();
}
