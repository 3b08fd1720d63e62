/*
 * Shows the target level and price of a penguin's next level. When that level upgrades a stat that
 * one of the entries displays, it moves an arrow over that entry. Refresh hides the button and the
 * arrow once there is no next level. A click levels the penguin up if the player can afford it, or
 * otherwise opens the cost's first not-enough menu. With selfRefresh set, the button loads the
 * last selected penguin itself and refreshes itself and its entries in Awake and after each click;
 * without it, the owner supplies the penguin through SetPenguinItem.
 */
using UnityEngine;

public class LevelUpgradeButton : MenuElement
{
	/// <summary>
	/// When false, penguinItem must be set through SetPenguinItem before Refresh or OnClick run,
	/// since both read it directly.
	/// </summary>
	public bool selfRefresh;
	public UILabel levelLabel;
	public UILabel costLabel;
	public Transform costIconContainer;
	
	public PenguinItem penguinItem;
	
	public GameObject upgradeArrow;
	
	public StatUpgradeEntry[] upgradeEntries;
	
	
	void Awake()
	{
		if(selfRefresh)
		{
			SelfRefresh();	
		}
	}
	
	public void SetPenguinItem(PenguinItem penguinItem)
	{
		this.penguinItem = penguinItem;
		
		Refresh();
	}
	
	public void Refresh()
	{
		PenguinLevelDescription nextLevelDescription = penguinItem.GetNextLevelDescription();
		if(nextLevelDescription != null)
		{
			
			gameObject.SetActive(true);
			
			Utils.LocalizationUtils.SetTempReplacementText("level", nextLevelDescription.level.ToString());
			levelLabel.text = Utils.LocalizationUtils.Get("UpgradeToLevel");
			// Only the first cost entry is shown on the label.
			MenuUtils.SetPrice(nextLevelDescription.cost.costs[0], costIconContainer, costLabel);
			
			StatUpgradeEntry matchingStatUpgradeEntry = FindMatchingStatUpgradeEntry(nextLevelDescription);
			if(matchingStatUpgradeEntry != null)
			{
				upgradeArrow.SetActive(true);
				upgradeArrow.transform.position = GetUpgradeArrowPosition(matchingStatUpgradeEntry);
			}
			else
			{
				upgradeArrow.SetActive(false);
			}			
		}
		else
		{
			gameObject.SetActive(false);
			upgradeArrow.SetActive(false);
		}
	}
	
	StatUpgradeEntry FindMatchingStatUpgradeEntry(PenguinLevelDescription levelDescription)
	{
		// Only the level's first stat upgrade decides where the arrow goes, and the first entry in
		// array order that accepts it wins.
		StatUpgradeDescription statUpgradeDescription = levelDescription.statUpgrades[0];
		foreach(StatUpgradeEntry upgradeEntry in upgradeEntries)
		{
			if(upgradeEntry.IsMatchingStatUpgradeDescription(statUpgradeDescription))
			{
				return upgradeEntry;
			}
		}
		return null;
	}
	
	Vector3 GetUpgradeArrowPosition(StatUpgradeEntry upgradeEntry)
	{
		// Keeps the arrow's own y and z and takes only the entry's x, so the arrow slides sideways
		// above the matching entry.
		Vector3 upgradeArrowPosition = upgradeArrow.transform.position;
		upgradeArrowPosition.x = upgradeEntry.transform.position.x;
		return upgradeArrowPosition;
	}
	
	public void OnClick()
	{
		PenguinLevelDescription nextLevelDescription = penguinItem.GetNextLevelDescription();
		if(nextLevelDescription != null)
		{
			if(nextLevelDescription.cost.CanAfford(MainController.instance.localPlayer))
			{
			 	penguinItem.TryToLevelUp();	
			}
			else
			{
				nextLevelDescription.cost.GotoFirstNotEnoughMenu(menuBase);
			}
		}

		// Refreshes even after a failed purchase attempt, so the shown price and level follow any
		// change.
		if(selfRefresh)
		{
			SelfRefresh();	
		}
	}
	
	private void SelfRefresh()
	{
		if(penguinItem == null)
		{
			// Falls back to the player's last selected penguin; the `as` cast yields null if that
			// item is not a PenguinItem.
			this.penguinItem =  MainController.instance.localPlayer.FindItem(MainController.instance.localPlayer.lastSelectedPenguin) as PenguinItem;
		}
		Refresh();
		
		foreach(StatUpgradeEntry upgradeEntry in upgradeEntries)
		{
			upgradeEntry.Refresh(penguinItem);
		}
	}
}
