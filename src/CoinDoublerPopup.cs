/*
 * Feeds the coin doubler purchase into the IAPPromoPopup on the same object and decides when that
 * popup should open by itself.
 */
using UnityEngine;

public class CoinDoublerPopup : MenuElement
{


	private IAPDescription _coinDoublerDescription;
	public IAPDescription coinDoublerDescription
	{
		get
		{
			// A missing description is not cached, so the search repeats on each access until one
			// is found.
			if (_coinDoublerDescription == null)
			{
				_coinDoublerDescription =
					IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem(
						(int)ConsumableItemIDs.COIN_DOUBLER);
			}
			
			return _coinDoublerDescription;
		}
	}

	private void OnEnable()
	{ 
		IAPPromoPopup promoPopup = GetComponent<IAPPromoPopup>();
		promoPopup.SetIAPDescription(coinDoublerDescription);
	}

	/// <summary>
	/// This method should return true 
	/// if this menu element should auto show up.
	/// </summary>
	public bool ShouldAutoShow()
	{
		if (coinDoublerDescription != null &&
			coinDoublerDescription.IsAvailableToPurchase() && 
			MainController.instance.localPlayer.CanLevelUp())
		{
			LevelDescription nextLevel = LevelDatabase.GetLevel(
				                             MainController.instance.localPlayer.exp);
			
			// True only when the pending level-up crosses level 6. A level 5 player whose exp
			// reaches level 6 or higher qualifies, while a player already at 6 does not.
			if (MainController.instance.localPlayer.level.level < 6 &&
			    nextLevel.level >= 6)
			{
				return true;
			}
		}
		
		return false;
	}
}
