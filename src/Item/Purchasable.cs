/*
 * Holds a single public integer cost field.
 */
namespace Item {
public class Purchasable
{
	public int cost;
}
}
