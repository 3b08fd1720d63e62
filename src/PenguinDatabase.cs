using System.Collections.Generic;

/// <summary>
/// Static lookups over all penguin descriptions, shared by every caller.
/// </summary>
public class PenguinDatabase
{
	//
	// cached DescriptionDatabase search results
	//
	private static List<PenguinDescription> _penguinDescriptions;
	/// <summary>
	/// Loaded once on first access and cached for the rest of the session; later database changes
	/// are not picked up.
	/// </summary>
	private static List<PenguinDescription> penguinDescriptions
	{
		get
		{
			if (_penguinDescriptions == null)
			{
				_penguinDescriptions = DescriptionDatabase.FindDescriptions<PenguinDescription>();
			}
			return _penguinDescriptions;
		}
	}

	public static PenguinDescription[] GetAllPenguinDescriptions()
	{
		return penguinDescriptions.ToArray();
	}

	/// <summary>
	/// The penguins the shop lists, in database order. Whether the shop offers one right now is
	/// PenguinDescription.AvailableInShop.
	/// </summary>
	public static PenguinDescription[] GetAllPenguinDescriptionsInShop()
	{
		List<PenguinDescription> found = new List<PenguinDescription>();
		foreach (PenguinDescription penguinDescription in penguinDescriptions)
		{
			if (penguinDescription.inShop)
			{
				found.Add(penguinDescription);
			}
		}
		return found.ToArray();
	}
}
