/*
 * One booster slot in the pre-game booster menu. Selection is stored in the shared
 * MainGame.preselectedPowerups list, not in this button, so IsSelected reads that list. A click
 * cancels a selected booster, selects one the player owns, buys and selects one the player can
 * afford, or otherwise opens the cost's first not-enough menu. A booster bought through this
 * button is refunded when it is canceled.
 */
using UnityEngine;

public class PowerupShopButton : MenuElement 
{
	public Powerups.PowerupDescription powerupDescription;
	
	public UILabel nameLabel;
	public Transform costIconContainer;
	public UILabel costLabel;
	public GameObject priceField;
	public Transform iconContainer;
	public UISprite buttonBackgroundSprite;
	public GameObject inventoryCount;
	public UILabel inventoryCountLabel;
	
	public string selectedSprite;
	
	public AudioClip buyAudioClip;
	public AudioClip selectAudioClip;
	public AudioClip cancelAudioClip;
	
	[HideInInspector]
	public BoosterSelectionMenu parentShopPanel;
	
	/// <summary>
	/// Captured in Awake so that Cancel and Refresh can restore the unselected look.
	/// </summary>
	string defaultBackgroundSprite;
	
	/// <summary>
	/// Set once a purchase through this button succeeds and never cleared, so every later Cancel of
	/// a selected booster refunds one.
	/// </summary>
	bool purchased;
	
	LocalPlayer localPlayer;
	
	Item.BaseItem ownedPowerupItem;
	
	void Awake()
	{
		localPlayer = MainController.instance.localPlayer;
		defaultBackgroundSprite = buttonBackgroundSprite.spriteName;
	}
	
	public void SetPowerupDescription(Powerups.PowerupDescription powerupDescription)
	{
		this.powerupDescription = powerupDescription;
		RefreshOwnedPowerupItem();
		// Owned boosters start out preselected, and the Contains check keeps duplicates out of the
		// shared list.
		if(ownedPowerupItem != null && !MainGame.preselectedPowerups.Contains(powerupDescription))
		{
			MainGame.preselectedPowerups.Add(powerupDescription);
		}
		Refresh();
	}
	
	public void Refresh()
	{
		if(powerupDescription != null)
		{
			nameLabel.text = Utils.LocalizationUtils.Get(powerupDescription.name);
			MenuUtils.SetPrice(powerupDescription.cost.costs[0], costIconContainer, costLabel);
			Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
			powerupDescription.CreateIcon(iconContainer);
			RefreshInventoryCount();
			
			if(IsSelected())
			{
				SetButtonBackgroundSprite(selectedSprite);
			}
			else
			{
				SetButtonBackgroundSprite(defaultBackgroundSprite);
			}
		}
	}
	
	public void RefreshInventoryCount()
	{
		int count = 0;
		if(ownedPowerupItem != null)
		{
			count = ownedPowerupItem.GetItemCount();
		}
		
		// A selected booster counts as already used: 3 owned and selected shows 2, and 1 owned and
		// selected hides the counter.
		if(IsSelected())
		{
			count--;
		}
		
		if(count > 0)
		{
			inventoryCount.SetActive(true);
			inventoryCountLabel.text = count.ToString();
		}
		else
		{
			inventoryCount.SetActive(false);
		}
		
		// The price shows only when none are left and the booster is not selected.
		priceField.SetActive(count == 0 && !IsSelected());
	}
	
	void RefreshOwnedPowerupItem()
	{
		ownedPowerupItem = localPlayer.FindItem(powerupDescription);
	}
	
	public bool TryToSelect()
	{
		if(!IsSelected())
		{
			MainGame.preselectedPowerups.Add(powerupDescription);
			SetButtonBackgroundSprite(selectedSprite);
			RefreshInventoryCount();
			return true;
		}
		return false;
	}
	
	public bool IsSelected()
	{
		return MainGame.preselectedPowerups.Contains(powerupDescription);
	}
	
	public bool IsAffordable()
	{
		return localPlayer.CanAffordItem(powerupDescription);
	}

	public void OnClick()
	{
		if(IsSelected())
		{
			Cancel();
			if(cancelAudioClip != null)
			{
				Utils.AudioUtils.PlayOneShot(cancelAudioClip, AudioChannelType.UI_Menu);
			}
			return;
		}
		// Owned stock is used before anything is bought.
		if(ownedPowerupItem != null && ownedPowerupItem.GetItemCount() > 0)
		{
			if(TryToSelect() && selectAudioClip != null)
			{
				Utils.AudioUtils.PlayOneShot(selectAudioClip, AudioChannelType.UI_Menu);
			}
			return;
		}
		
		if(MainController.instance.localPlayer.CanAffordItem(powerupDescription))
		{
			// When the purchase fails, nothing changes.
			if(MainController.instance.localPlayer.PurchaseItem(powerupDescription, new SpendEventSource(SpendEventSourceType.PurchaseBooster)) == true)
			{
				purchased = true;
				// A first purchase creates the item, so the cached reference is looked up again.
				if(ownedPowerupItem == null)
				{
					RefreshOwnedPowerupItem();
				}
				TryToSelect();
				if(buyAudioClip != null)
				{
					Utils.AudioUtils.PlayOneShot(buyAudioClip, AudioChannelType.UI_Menu);
				}
				GameEventManager.instance.NotifyPurchasedBooster(powerupDescription);
			}
		}
		else
		{
			powerupDescription.cost.GotoFirstNotEnoughMenu(menuBase);
		}
	}
	
	public void Cancel()
	{
		if(IsSelected())
		{
			if(purchased)
			{
				MainController.instance.localPlayer.RefundItem(ownedPowerupItem);
				// The refund may change or remove the item, so the reference is looked up again.
				RefreshOwnedPowerupItem();
			}
			MainGame.preselectedPowerups.Remove(powerupDescription);
			SetButtonBackgroundSprite(defaultBackgroundSprite);
			RefreshInventoryCount();
		}
	}
	
	private void SetButtonBackgroundSprite(string spriteName)
	{
		buttonBackgroundSprite.spriteName = spriteName;
		// Resizes the sprite to the new image's native size.
		buttonBackgroundSprite.MakePixelPerfect();
	}
}
