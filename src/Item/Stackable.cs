namespace Item
{
	/// <summary>
	/// How many of one item the player holds. Items of the same description share one stack, so
	/// earning the item again raises the count instead of adding a second item.
	/// </summary>
	public class Stackable
	{
		public int count;

		public Stackable(int count)
		{
			this.count = count;
		}
	}
}
