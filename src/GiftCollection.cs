/*
 * Pairs one gift description with a list of user IDs, which starts empty.
 */
using System.Collections.Generic;

public class GiftCollection
{
	public GiftDescription description { get; private set;}
	public List<string> userIds;
	
	public GiftCollection(GiftDescription description)
	{
		this.description = description;
		userIds = new List<string>();
	}
}
