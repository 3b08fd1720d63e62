using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// The levels of a penguin or support character, from the "level" children of its "levels"
/// element in ascending order; the first one is the level an owner starts at.
/// </summary>
public class PenguinLevelsDescription : Description
{
	public List<PenguinLevelDescription> levelDescriptions = new List<PenguinLevelDescription>();
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		levelDescriptions = ParseDescriptionsFromChildXmlElement<PenguinLevelDescription>(element, "level");
	}
	
	/// <summary>
	/// The highest level number, 0 when there are no levels.
	/// </summary>
	public int maxLevel
	{
		get
		{
			if (levelDescriptions.Count == 0) {
				return 0;
			}
			return levelDescriptions[levelDescriptions.Count - 1].level;
		}
	}
	
	/// <summary>
	/// Returns the description of the given level number, or null when there is no such level.
	/// </summary>
	public PenguinLevelDescription GetLevelDescription(int level)
	{
		foreach (PenguinLevelDescription levelDescription in levelDescriptions) {
			if (levelDescription.level == level) {
				return levelDescription;
			}
		}
		return null;
	}
	
	/// <summary>
	/// The first stat upgrade of the first level: what the character has from the start. Null
	/// when that level gives none.
	/// </summary>
	public StatUpgradeDescription GetDefaultStatUpgradeDescription()
	{
		if (levelDescriptions.Count > 0 && levelDescriptions[0].statUpgrades.Length > 0) {
			return levelDescriptions[0].statUpgrades[0];
		}
		return null;
	}
	
	/// <summary>
	/// The upgrade of type T given by the highest level up to the given one that has one; a later
	/// level's upgrade replaces an earlier one. Null when none has it.
	/// </summary>
	public T GetLatestStatUpgradeDescription<T>(int level) where T : StatUpgradeDescription
	{
		T latest = null;
		foreach (PenguinLevelDescription levelDescription in levelDescriptions) {
			if (levelDescription.level > level) {
				break;
			}
			foreach (StatUpgradeDescription statUpgrade in levelDescription.statUpgrades) {
				if (statUpgrade.GetType() == typeof(T)) {
					latest = (T) statUpgrade;
				}
			}
		}
		return latest;
	}
	
	/// <summary>
	/// The latest upgrade of each type up to the given level (see GetLatestStatUpgradeDescription),
	/// one per type, in the order the types first appear.
	/// </summary>
	public List<StatUpgradeDescription> GetAllLatestStatUpgradeDescriptions(int level)
	{
		List<StatUpgradeDescription> latest = new List<StatUpgradeDescription>();
		foreach (PenguinLevelDescription levelDescription in levelDescriptions) {
			if (levelDescription.level > level) {
				break;
			}
			foreach (StatUpgradeDescription statUpgrade in levelDescription.statUpgrades) {
				int index = latest.FindIndex(delegate(StatUpgradeDescription s) { return s.GetType() == statUpgrade.GetType(); });
				if (index >= 0) {
					latest[index] = statUpgrade;
				} else {
					latest.Add(statUpgrade);
				}
			}
		}
		return latest;
	}
}
