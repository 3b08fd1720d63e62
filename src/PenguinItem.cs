using System;
using System.Collections.Generic;
using EventExtension;
using Item;
using Utils;

/// <summary>
/// A penguin the player owns: its level, which gives its stat upgrades, and its energy (hearts),
/// which come back one at a time while below the maximum.
/// </summary>
public class PenguinItem : BaseItem
{
	public event Action<PenguinItem> LevelChangedEvent;

	/// <summary>
	/// The level number, as in the description's levels; a new penguin starts at the first one.
	/// </summary>
	public int level;

	public int energy;

	/// <summary>
	/// When the heart now coming back started to; only meaningful while below the maximum.
	/// </summary>
	private DateTime energyRegenStartTime;

	public PenguinItem(PenguinDescription penguinDescription) : base(penguinDescription)
	{
		List<PenguinLevelDescription> levelDescriptions = penguinDescription.levels.levelDescriptions;
		if (levelDescriptions.Count > 0)
		{
			level = levelDescriptions[0].level;
		}
		energy = penguinDescription.maxEnergy;
		energyRegenStartTime = DateTime.MinValue;
	}

	// Description may be updated at any time, please make sure
	// you call this getter instead of storing the reference.
	public PenguinDescription penguinDescription
	{
		get
		{
			return description as PenguinDescription;
		}
	}

	public PenguinLevelDescription GetCurrentLevelDescription()
	{
		return penguinDescription.levels.GetLevelDescription(level);
	}

	/// <summary>
	/// The first level above the current one, or null at the last level.
	/// </summary>
	public PenguinLevelDescription GetNextLevelDescription()
	{
		foreach (PenguinLevelDescription levelDescription in penguinDescription.levels.levelDescriptions)
		{
			if (levelDescription.level > level)
			{
				return levelDescription;
			}
		}
		return null;
	}

	/// <summary>
	/// The local player pays the next level's cost; nothing changes when there is no next level or
	/// the player cannot pay. A level without a cost is free.
	/// </summary>
	public bool TryToLevelUp()
	{
		PenguinLevelDescription nextLevelDescription = GetNextLevelDescription();
		if (nextLevelDescription == null)
		{
			return false;
		}

		if (nextLevelDescription.cost != null
			&& !nextLevelDescription.cost.TryDeductFromPlayer(MainController.instance.localPlayer, new SpendEventSource(SpendEventSourceType.Others)))
		{
			return false;
		}

		level = nextLevelDescription.level;

		LevelChangedEvent.Fire(this);
		GameEventManager.instance.NotifyPenguinLevelledUp(this);
		return true;
	}

	public T GetLatestStatUpgradeDescription<T>() where T : StatUpgradeDescription
	{
		return penguinDescription.levels.GetLatestStatUpgradeDescription<T>(level);
	}

	/// <summary>
	/// One upgrade of each type, the latest up to the current level.
	/// </summary>
	public List<StatUpgradeDescription> GetAllLatestStatUpgradeDescriptions()
	{
		return penguinDescription.levels.GetAllLatestStatUpgradeDescriptions(level);
	}

	/// <summary>
	/// Brings back every heart whose time has come. For example, with 600 seconds a heart and 1300
	/// seconds since the last one started, two hearts come back and the third has run 100 seconds.
	/// A full penguin keeps its start time at now, so a heart lost later starts from there.
	/// </summary>
	public void UpdateEnergy(DateTime now)
	{
		if (energy >= penguinDescription.maxEnergy)
		{
			energyRegenStartTime = now;
			return;
		}

		int regenSeconds = penguinDescription.energyRegenSeconds;
		if (regenSeconds <= 0)
		{
			// Without a regeneration time hearts do not come back.
			return;
		}

		int regenerated = (int) ((now - energyRegenStartTime).TotalSeconds / regenSeconds);
		if (regenerated > 0)
		{
			energy = Math.Min(energy + regenerated, penguinDescription.maxEnergy);
			energyRegenStartTime = energyRegenStartTime.AddSeconds((double) regenerated * regenSeconds);
			if (energy >= penguinDescription.maxEnergy)
			{
				energyRegenStartTime = now;
			}
			GameEventManager.instance.NotifyPenguinEnergyChanged(this);
		}
	}

	public bool IsEnergyRegenerating()
	{
		return energy < penguinDescription.maxEnergy && penguinDescription.energyRegenSeconds > 0;
	}

	/// <summary>
	/// Seconds until the next heart comes back, never below 0.
	/// </summary>
	public float GetTimeToNextEnergyRegen(DateTime now)
	{
		DateTime nextRegenTime = energyRegenStartTime.AddSeconds(penguinDescription.energyRegenSeconds);
		if (nextRegenTime > now)
		{
			return (float) (nextRegenTime - now).TotalSeconds;
		}
		return 0f;
	}

	public void RestoreFullEnergy()
	{
		energy = penguinDescription.maxEnergy;
	}

	/// <summary>
	/// The player pays the description's refill cost for a full set of hearts.
	/// </summary>
	public bool TryToBuyEnergy(LocalPlayer player)
	{
		if (penguinDescription.buyEnergyCost.TryDeductFromPlayer(player, new SpendEventSource(SpendEventSourceType.Others)))
		{
			RestoreFullEnergy();
			GameEventManager.instance.NotifyPurchasedEnergyRefill(this);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Turns the player's friend energy into hearts, as many as are missing. For example, 5 friend
	/// energy with 2 of 5 hearts gives 3 hearts and leaves 2 friend energy.
	/// </summary>
	public void ConvertFriendEnergy(LocalPlayer player)
	{
		int converted = Math.Min(player.friendEnergy, penguinDescription.maxEnergy - energy);
		if (converted > 0)
		{
			energy += converted;
			player.friendEnergy -= converted;
			GameEventManager.instance.NotifyPenguinEnergyChanged(this);
		}
	}

	/// <summary>
	/// Layout is header, level, energy, then the heart regeneration start time.
	/// </summary>
	protected override void WriteSaveDataImpl(UtilBinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		writer.Write(level);
		writer.Write(energy);
		BinarySaveUtils.WriteDateTime(energyRegenStartTime, writer);
	}

	protected override void ReadSaveDataImpl(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		level = reader.ReadInt32();
		energy = reader.ReadInt32();
		energyRegenStartTime = BinarySaveUtils.ReadDateTime(reader);
	}
}
