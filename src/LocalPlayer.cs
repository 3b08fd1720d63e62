using System;
using System.Collections.Generic;
using EventExtension;
using Item;
using Utils;

/// <summary>
/// A player's saved state: currencies, experience and level, high score, helper charges, the
/// items owned and those in use, the selections, achievements, daily rewards and gift history.
/// The local player is the one MainController loads and saves; a friend's player is read from
/// their save only to be looked at.
/// </summary>
public class LocalPlayer
{
	public event Action CoinsUpdated;
	public event Action CashUpdated;
	public event Action FriendEnergyUpdated;
	public event Action LevelUpdated;
	public event Action SelectedSupportCharacterUpdated;

	/// <summary>
	/// Raised with the number of helper charges added.
	/// </summary>
	public event Action<int> LittleHelperAddedEvent;

	/// <summary>
	/// Raised with the item's stack and the count added or removed.
	/// </summary>
	public event Action<BaseItem, int> ItemAddedEvent;
	public event Action<BaseItem, int> ItemRemovedEvent;

	/// <summary>
	/// Raised once every item of a bought IAP has been added.
	/// </summary>
	public event Action<IAPDescription> ItemAddedAllEvent;

	/// <summary>
	/// True for the player MainController loaded for this device.
	/// </summary>
	public bool isLocal;

	private int _coins;
	private int _cash;
	private int _friendEnergy;
	private int _iHelpSpriteCount;
	private SupportCharacterDescription _selectedSupportCharacter;

	/// <summary>
	/// Experience; the level follows it only through LevelUp.
	/// </summary>
	public int exp;

	/// <summary>
	/// The level the player has reached (see CanLevelUp).
	/// </summary>
	public LevelDescription level;

	public float highScore;

	/// <summary>
	/// Helper charges used in the current run; not saved.
	/// </summary>
	public int UsedHelperCount;

	public PenguinDescription lastSelectedPenguin;

	public Achievements.AchievementManager achievementManager;
	public DailyRewardProgress dailyRewardProgress;
	public GiftHistory giftHistory;

	/// <summary>
	/// Rewards handed out but not yet paid (for example while their icons fly to the counters).
	/// They are saved with the player and paid when it is read back, so none is lost.
	/// </summary>
	public HashSet<LootReward> lootRewards;

	/// <summary>
	/// One item per description; a second one of the same description adds to its stack.
	/// </summary>
	private List<BaseItem> items;

	/// <summary>
	/// The descriptions of the items in use (worn clothing).
	/// </summary>
	private List<ItemDescription> usedItemDescriptions;

	public LocalPlayer()
	{
		items = new List<BaseItem>();
		usedItemDescriptions = new List<ItemDescription>();
		lootRewards = new HashSet<LootReward>();
		achievementManager = new Achievements.AchievementManager();
		dailyRewardProgress = new DailyRewardProgress();
		giftHistory = new GiftHistory();
		level = LevelDatabase.GetLevel(0);
	}

	//
	// currencies and counters
	//
	public int coins
	{
		get
		{
			return _coins;
		}
		set
		{
			_coins = value;
			CoinsUpdated.Fire();
		}
	}

	public int cash
	{
		get
		{
			return _cash;
		}
		set
		{
			_cash = value;
			CashUpdated.Fire();
		}
	}

	public int friendEnergy
	{
		get
		{
			return _friendEnergy;
		}
		set
		{
			_friendEnergy = value;
			FriendEnergyUpdated.Fire();
		}
	}

	/// <summary>
	/// Helper charges. Raising the count, by any means, raises LittleHelperAddedEvent with the
	/// number added; using one (lowering it) does not.
	/// </summary>
	public int iHelpSpriteCount
	{
		get
		{
			return _iHelpSpriteCount;
		}
		set
		{
			int added = value - _iHelpSpriteCount;
			_iHelpSpriteCount = value;
			if (added > 0)
			{
				LittleHelperAddedEvent.Fire(added);
			}
		}
	}

	public SupportCharacterDescription selectedSupportCharacter
	{
		get
		{
			return _selectedSupportCharacter;
		}
		set
		{
			_selectedSupportCharacter = value;
			SelectedSupportCharacterUpdated.Fire();
		}
	}

	/// <summary>
	/// A negative amount takes coins away.
	/// </summary>
	public void AddCoins(int amount)
	{
		coins += amount;
	}

	public void AddCash(int amount)
	{
		cash += amount;
	}

	public void AddHelpSpriteCount(int count)
	{
		iHelpSpriteCount += count;
	}

	//
	// level
	//

	/// <summary>
	/// True while the experience reaches a higher level than the one the player is at.
	/// </summary>
	public bool CanLevelUp()
	{
		return LevelDatabase.GetLevel(exp).level > level.level;
	}

	/// <summary>
	/// Moves the player up one level, when the experience reaches it, and pays that level's loot.
	/// Several pending levels take one call each. The level-up menu calls it, and tells
	/// GameEventManager itself.
	/// </summary>
	public void LevelUp()
	{
		LevelDescription nextLevel = LevelDatabase.GetLevelDescription(level.level + 1);
		if (nextLevel == null || nextLevel.exp > exp)
		{
			return;
		}

		level = nextLevel;

		if (level.lootable != null)
		{
			Loots loots = level.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.Others));
			if (loots != null)
			{
				loots.AddToPlayer(this);
			}
		}

		LevelUpdated.Fire();
	}

	//
	// items
	//
	public BaseItem FindItem(ItemDescription itemDescription)
	{
		if (itemDescription == null)
		{
			return null;
		}
		return FindItem(itemDescription.id);
	}

	public BaseItem FindItem(int itemDescriptionId)
	{
		foreach (BaseItem item in items)
		{
			if (item.description.id == itemDescriptionId)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// The first item whose description is a T (or a subclass of it).
	/// </summary>
	public BaseItem FindItemWithDescriptionType<T>() where T : ItemDescription
	{
		foreach (BaseItem item in items)
		{
			if (item.description is T)
			{
				return item;
			}
		}
		return null;
	}

	public List<T> FindAllItemsWithType<T>() where T : BaseItem
	{
		List<T> found = new List<T>();
		foreach (BaseItem item in items)
		{
			T typedItem = item as T;
			if (typedItem != null)
			{
				found.Add(typedItem);
			}
		}
		return found;
	}

	/// <summary>
	/// True when the player holds at least count of the item.
	/// </summary>
	public bool OwnsItem(ItemDescription itemDescription, int count = 1)
	{
		return GetItemCount(itemDescription.id, count) >= count;
	}

	public bool OwnsItem(int itemDescriptionId, int count = 1)
	{
		return GetItemCount(itemDescriptionId, count) >= count;
	}

	public bool OwnsItemWithDescriptionType<T>() where T : ItemDescription
	{
		return FindItemWithDescriptionType<T>() != null;
	}

	/// <summary>
	/// How many of the item the player holds, at most maxCount; 0 when none.
	/// </summary>
	public int GetItemCount(int itemDescriptionId, int maxCount)
	{
		BaseItem item = FindItem(itemDescriptionId);
		if (item == null)
		{
			return 0;
		}
		return Math.Min(item.GetItemCount(), maxCount);
	}

	/// <summary>
	/// Puts the item in the inventory. When the player already holds an item of the same
	/// description, the new item's count goes onto that stack instead; the item already in the
	/// inventory is left as it is.
	/// </summary>
	public void AddItem(BaseItem item)
	{
		BaseItem ownedItem = FindItem(item.description);
		if (ownedItem == null)
		{
			items.Add(item);
			ItemAddedEvent.Fire(item, item.stackable.count);
		}
		else if (ownedItem != item)
		{
			ownedItem.stackable.count += item.stackable.count;
			ItemAddedEvent.Fire(ownedItem, item.stackable.count);
		}
	}

	/// <summary>
	/// Gives the player count of the description. A description that is used up when earned
	/// (a coin pack, for example) pays its loot instead of becoming an item.
	/// </summary>
	public void AddItems(ItemDescription itemDescription, int count)
	{
		AddItems(itemDescription, count, new EarnEventSource(EarnEventSourceType.Others));
	}

	private void AddItems(ItemDescription itemDescription, int count, EarnEventSource eventSource)
	{
		if (itemDescription.TryConsume(this, count, eventSource))
		{
			return;
		}

		BaseItem item = itemDescription.CreateItem();
		item.stackable.count = count;
		AddItem(item);
	}

	/// <summary>
	/// Grants a bought IAP: each of its items, then the IAP itself (so what was bought can be
	/// told), then ItemAddedAllEvent.
	/// </summary>
	public void AddIAPItems(IAPDescription iapDescription)
	{
		EarnEventSource eventSource = new EarnEventSource(EarnEventSourceType.Purchased);
		foreach (ItemDescription itemDescription in iapDescription.itemDescriptions)
		{
			AddItems(itemDescription, 1, eventSource);
		}
		AddItems(iapDescription, 1, eventSource);

		ItemAddedAllEvent.Fire(iapDescription);
	}

	/// <summary>
	/// Takes the whole stack out of the inventory.
	/// </summary>
	public void RemoveItem(BaseItem item)
	{
		if (items.Remove(item))
		{
			ItemRemovedEvent.Fire(item, item.stackable.count);
		}
	}

	/// <summary>
	/// Gives back what one of the item cost and takes one off its stack (the item itself when it
	/// was the last).
	/// </summary>
	public void RefundItem(BaseItem item)
	{
		item.description.cost.RefundPlayer(this);

		if (item.stackable.count > 1)
		{
			item.stackable.count--;
			ItemRemovedEvent.Fire(item, 1);
		}
		else
		{
			RemoveItem(item);
		}
	}

	public bool IsItemUsed(ItemDescription itemDescription)
	{
		return FindUsedItemDescription(itemDescription.id) != null;
	}

	public void AddUsedItem(BaseItem item)
	{
		if (!IsItemUsed(item.description))
		{
			usedItemDescriptions.Add(item.description);
		}
	}

	public void RemoveUsedItem(ItemDescription itemDescription)
	{
		ItemDescription usedItemDescription = FindUsedItemDescription(itemDescription.id);
		if (usedItemDescription != null)
		{
			usedItemDescriptions.Remove(usedItemDescription);
		}
	}

	private ItemDescription FindUsedItemDescription(int itemDescriptionId)
	{
		foreach (ItemDescription usedItemDescription in usedItemDescriptions)
		{
			if (usedItemDescription.id == itemDescriptionId)
			{
				return usedItemDescription;
			}
		}
		return null;
	}

	//
	// buying
	//
	public bool CanAffordItem(ItemDescription itemDescription)
	{
		return itemDescription.cost.CanAfford(this);
	}

	/// <summary>
	/// All or nothing: every cost of the item is paid, or none is.
	/// </summary>
	public bool TryDeductItemCost(ItemDescription itemDescription, SpendEventSource eventSource)
	{
		return itemDescription.cost.TryDeductFromPlayer(this, eventSource);
	}

	/// <summary>
	/// Pays the item's cost and gives the player one; false, with nothing changed, when the player
	/// cannot pay.
	/// </summary>
	public bool PurchaseItem(ItemDescription itemDescription, SpendEventSource eventSource)
	{
		if (TryDeductItemCost(itemDescription, eventSource))
		{
			AddItems(itemDescription, 1);
			return true;
		}
		return false;
	}

	/// <summary>
	/// As above, for an item already made.
	/// </summary>
	public bool PurchaseItem(BaseItem item, SpendEventSource eventSource)
	{
		if (TryDeductItemCost(item.description, eventSource))
		{
			AddItem(item);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Pays one of the pending lootRewards. A reward that is not pending (already paid) is not
	/// paid again.
	/// </summary>
	public void ApplyLootReward(LootReward lootReward)
	{
		if (lootRewards.Remove(lootReward))
		{
			lootReward.AddToPlayer(this);
		}
	}

	//
	// life cycle
	//

	/// <summary>
	/// The state of a new player: no currencies, experience or items but the free penguins, of
	/// which the first is selected.
	/// </summary>
	public void ResetDefault()
	{
		coins = 0;
		cash = 0;
		exp = 0;
		level = LevelDatabase.GetLevel(0);
		highScore = 0f;
		friendEnergy = 0;
		iHelpSpriteCount = 0;
		UsedHelperCount = 0;

		items.Clear();
		usedItemDescriptions.Clear();
		lootRewards.Clear();
		lastSelectedPenguin = null;
		selectedSupportCharacter = null;

		// A player is reset before it becomes the local one, so its achievements are not
		// listening yet and are simply made anew.
		achievementManager = new Achievements.AchievementManager();
		dailyRewardProgress = new DailyRewardProgress();
		giftHistory = new GiftHistory();

		foreach (PenguinDescription penguinDescription in PenguinDatabase.GetAllPenguinDescriptions())
		{
			if (penguinDescription.IsFree(this))
			{
				AddItem(penguinDescription.CreateItem());
				if (lastSelectedPenguin == null)
				{
					lastSelectedPenguin = penguinDescription;
				}
			}
		}
	}

	/// <summary>
	/// Called before this player is replaced: its achievements stop listening.
	/// </summary>
	public void Destroy()
	{
		achievementManager.Destroy();
	}

	//
	// save data
	//

	/// <summary>
	/// Layout: header; coins, cash, exp (int32); level (description id); highScore (single);
	/// friendEnergy, iHelpSpriteCount (int32); items (count, then id and item data each); used
	/// items (count, then ids); lastSelectedPenguin and selectedSupportCharacter (ids, -1 for none);
	/// achievements; daily reward progress; gift history; pending loot rewards (count, then each
	/// reward with its type id). ReadSaveData reads the same order.
	/// </summary>
	public void WriteSaveData(UtilBinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);

		writer.Write(_coins);
		writer.Write(_cash);
		writer.Write(exp);
		BinarySaveUtils.WriteDescription(level, writer);
		writer.Write(highScore);
		writer.Write(_friendEnergy);
		writer.Write(_iHelpSpriteCount);

		writer.Write(items.Count);
		foreach (BaseItem item in items)
		{
			BinarySaveUtils.WriteItem(item, writer);
		}

		writer.Write(usedItemDescriptions.Count);
		foreach (ItemDescription usedItemDescription in usedItemDescriptions)
		{
			BinarySaveUtils.WriteDescription(usedItemDescription, writer);
		}

		BinarySaveUtils.WriteDescription(lastSelectedPenguin, writer);
		BinarySaveUtils.WriteDescription(_selectedSupportCharacter, writer);

		achievementManager.WriteSaveData(writer);
		dailyRewardProgress.WriteSaveData(writer);
		giftHistory.WriteSaveData(writer);

		writer.Write(lootRewards.Count);
		foreach (LootReward lootReward in lootRewards)
		{
			LootReward.WriteReward(lootReward, writer);
		}
	}

	/// <summary>
	/// Reads what WriteSaveData wrote into this new player. Fields are set directly, so no event
	/// is raised. A saved id whose description no longer exists makes this throw, which the save
	/// reader counts as a failed load. The pending loot rewards are paid at the end.
	/// </summary>
	public void ReadSaveData(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);

		_coins = reader.ReadInt32();
		_cash = reader.ReadInt32();
		exp = reader.ReadInt32();
		level = BinarySaveUtils.ReadDescription(reader) as LevelDescription;
		highScore = reader.ReadSingle();
		_friendEnergy = reader.ReadInt32();
		_iHelpSpriteCount = reader.ReadInt32();

		items.Clear();
		int itemCount = reader.ReadInt32();
		for (int i = 0; i < itemCount; i++)
		{
			items.Add(BinarySaveUtils.ReadItem(reader));
		}

		usedItemDescriptions.Clear();
		int usedItemCount = reader.ReadInt32();
		for (int i = 0; i < usedItemCount; i++)
		{
			usedItemDescriptions.Add((ItemDescription) BinarySaveUtils.ReadDescription(reader));
		}

		lastSelectedPenguin = (PenguinDescription) BinarySaveUtils.ReadDescription(reader);
		_selectedSupportCharacter = (SupportCharacterDescription) BinarySaveUtils.ReadDescription(reader);

		achievementManager.ReadSaveData(reader);
		dailyRewardProgress.ReadSaveData(reader);
		giftHistory.ReadSaveData(reader);

		List<LootReward> pendingLootRewards = new List<LootReward>();
		int lootRewardCount = reader.ReadInt32();
		for (int i = 0; i < lootRewardCount; i++)
		{
			pendingLootRewards.Add(LootReward.ReadReward(reader));
		}

		lootRewards.Clear();
		foreach (LootReward lootReward in pendingLootRewards)
		{
			lootReward.AddToPlayer(this);
		}
	}
}
