using System;
using System.Collections.Generic;
using Item;

/// <summary>
/// A support character (little helper) the player owns. Getting the same helper again raises its
/// stack, and the stack count is its level, up to the description's maximum level.
/// </summary>
public class SupportCharacter : BaseItem
{
	public SupportCharacter(SupportCharacterDescription supportCharacterDescription) : base(supportCharacterDescription)
	{
	}

	// Description may be updated at any time, please make sure
	// you call this getter instead of storing the reference.
	public SupportCharacterDescription supportCharacterDescription
	{
		get
		{
			return description as SupportCharacterDescription;
		}
	}

	/// <summary>
	/// 1 for a helper just unlocked; never above maxLevel.
	/// </summary>
	public int level
	{
		get
		{
			return Math.Min(stackable.count, supportCharacterDescription.maxLevel);
		}
	}

	public bool isMaxLevel
	{
		get
		{
			return level >= supportCharacterDescription.maxLevel;
		}
	}

	public PenguinLevelDescription GetCurrentLevelDescription()
	{
		return supportCharacterDescription.levels.GetLevelDescription(level);
	}

	/// <summary>
	/// One upgrade of each type, the latest up to the current level.
	/// </summary>
	public List<StatUpgradeDescription> GetAllLatestStatUpgradeDescriptions()
	{
		return supportCharacterDescription.levels.GetAllLatestStatUpgradeDescriptions(level);
	}
}
