/*
 * Completes an achievement when the local player receives the item whose id equals the
 * description's penguinId, either singly or inside a bundle purchase with the unlock-all-roles
 * SKU. RegisterListeners attaches to two local player events, and RemoveListeners must later
 * detach the same handlers from that same player.
 */
using System;
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Achievement for unlocking a penguin.
	/// Internally, this listens for purchasing a penguin and tests to see if
	/// the penguin is the correct target penguin for the achievement.
	/// </summary>
	public class UnlockPenguinAchievement : Achievement
	{
		public UnlockPenguinAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}
	
		/// <summary>
		/// Yields null if the description passed to the constructor is of another type.
		/// </summary>
		public UnlockPenguinAchievementDescription unlockPenguinAchievementDescription
		{
			get
			{
				return description as UnlockPenguinAchievementDescription;
			}
		}
		
		public override void RegisterListeners()
		{
			MainController.instance.localPlayer.ItemAddedEvent += OnItemAddedEvent;
			MainController.instance.localPlayer.ItemAddedAllEvent += OnItemAddedAllEvent;
		}

		public override void RemoveListeners()
		{
			MainController.instance.localPlayer.ItemAddedEvent -= OnItemAddedEvent;
			MainController.instance.localPlayer.ItemAddedAllEvent -= OnItemAddedAllEvent;
		}

		public void OnItemAddedEvent(Item.BaseItem item, int count)
		{
			// Any added item whose id matches counts; the item's type and the count are not
			// checked.
			if (item.description.id == unlockPenguinAchievementDescription.penguinId)
			{
				ReportComplete();
			}
		}
		
		public void OnItemAddedAllEvent(IAPDescription iapDescription)
		{
			// Only the unlock-all-roles SKU is inspected; every item description in that bundle is
			// compared against the target id.
			if (iapDescription.skuId.Equals(AlvaraConstants.PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO))
			{
				foreach (ItemDescription itemDescription in iapDescription.itemDescriptions)
				{
					if (itemDescription.id == unlockPenguinAchievementDescription.penguinId)
					{
						ReportComplete();
					}
				}
			}
		}
	}
}
