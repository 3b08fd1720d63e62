using System;
using EventExtension;

namespace Item
{
	/// <summary>
	/// A free offer in the shop: opening it shows its page and pays out its rewards one at a time.
	/// The rewards are rolled from the description's loot the first time they are needed and kept
	/// with the item, so the reward shown is the one that is paid.
	/// </summary>
	public class FreeOfferItem : BaseItem
	{
		/// <summary>
		/// Raised when a claim ends, with true when a reward was paid.
		/// </summary>
		public event Action<bool> ClaimedEvent;

		/// <summary>
		/// True while a claim is in progress.
		/// </summary>
		public bool claiming;

		/// <summary>
		/// The rewards still to be claimed, in order.
		/// </summary>
		private Loots loots;

		public FreeOfferItem(FreeOfferDescription description) : base(description)
		{
		}

		// Description may be updated at any time, please make sure
		// you call this getter instead of storing the reference.
		public FreeOfferDescription freeOfferDescription
		{
			get
			{
				return description as FreeOfferDescription;
			}
		}

		/// <summary>
		/// An offer without loot has nothing to give.
		/// </summary>
		public bool IsAvailable()
		{
			return freeOfferDescription.lootable != null;
		}

		/// <summary>
		/// The reward the next claim pays, or null when every reward has been claimed.
		/// </summary>
		public LootReward GetLootReward()
		{
			if (loots == null && freeOfferDescription.lootable != null)
			{
				loots = freeOfferDescription.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.Others));
			}

			if (loots != null && loots.rewards != null && loots.rewards.Count > 0)
			{
				return loots.rewards[0];
			}
			return null;
		}

		public bool HasClaimedAll()
		{
			return GetLootReward() == null;
		}

		/// <summary>
		/// Shows the offer's page, then pays the next reward to the local player. The first claim
		/// also puts this item in the player's inventory, so the claims are saved with the player.
		/// </summary>
		public void OpenFreeOffer()
		{
			claiming = true;

			if (freeOfferDescription.url != null)
			{
				MainController.instance.platform.ShowWebPage(freeOfferDescription.url);
			}

			LootReward reward = GetLootReward();
			if (reward == null)
			{
				claiming = false;
				ClaimedEvent.Fire(false);
				return;
			}

			LocalPlayer player = MainController.instance.localPlayer;
			if (player.FindItem(description) == null)
			{
				player.AddItem(this);
			}

			loots.rewards.Remove(reward);
			reward.AddToPlayer(player);
			reward.NotifyEarnEvent(loots.eventSource);

			claiming = false;
			GameEventManager.instance.NotifyFreeOfferClaimed(this, reward);
			ClaimedEvent.Fire(true);
		}

		/// <summary>
		/// Layout is header, a flag for the rolled rewards, then the rewards still unclaimed.
		/// </summary>
		protected override void WriteSaveDataImpl(UtilBinaryWriter writer)
		{
			SerializerUtils.WriteDummySerializerHeader(writer);

			if (loots != null)
			{
				writer.Write(true);
				loots.WriteSaveData(writer);
			}
			else
			{
				writer.Write(false);
			}
		}

		protected override void ReadSaveDataImpl(UtilBinaryReader reader)
		{
			SerializerUtils.ReadDummySerializerHeader(reader);

			if (reader.ReadBoolean())
			{
				loots = new Loots();
				loots.ReadSaveData(reader);
				loots.eventSource = new EarnEventSource(EarnEventSourceType.Others);
			}
		}
	}
}
