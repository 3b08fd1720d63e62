using System.Collections.Generic;

/// <summary>
/// Static lookups over the player level descriptions (LevelDescription): which level an amount of
/// experience reaches.
/// </summary>
public class LevelDatabase
{
	//
	// cached DescriptionDatabase search results
	//
	private static List<LevelDescription> _levelDescriptions;
	/// <summary>
	/// Loaded once on first access, sorted by level, and cached for the rest of the session.
	/// </summary>
	private static List<LevelDescription> levelDescriptions
	{
		get
		{
			if (_levelDescriptions == null)
			{
				_levelDescriptions = DescriptionDatabase.FindDescriptions<LevelDescription>();
				_levelDescriptions.Sort(delegate(LevelDescription a, LevelDescription b) { return a.level.CompareTo(b.level); });
			}
			return _levelDescriptions;
		}
	}

	/// <summary>
	/// The highest level whose exp is reached. For example, with levels at 0, 10 and 30 exp, 25
	/// exp is the second level. Below the first level's exp it is still the first level.
	/// </summary>
	public static LevelDescription GetLevel(int exp)
	{
		LevelDescription found = null;
		foreach (LevelDescription levelDescription in levelDescriptions)
		{
			if (found == null || levelDescription.exp <= exp)
			{
				found = levelDescription;
			}
		}
		return found;
	}

	/// <summary>
	/// The description of the given level number, or null when there is none.
	/// </summary>
	public static LevelDescription GetLevelDescription(int level)
	{
		foreach (LevelDescription levelDescription in levelDescriptions)
		{
			if (levelDescription.level == level)
			{
				return levelDescription;
			}
		}
		return null;
	}
}
