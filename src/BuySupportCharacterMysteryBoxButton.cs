/*
 * Drives the shop button that buys a random support character from mystery box 90005.
 * CreateLootDescription copies the box's first loot entry and drops helpers the local player
 * already owns at max level. RefreshVisibility shows the button only while that filtered list is
 * non-empty, and RefreshLabel shows either the free label or the first cost. OnClick deducts the
 * cost, creates loots from the filtered table, adds them to the player, and notifies the event
 * manager and the support character menu before refreshing.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuySupportCharacterMysteryBoxButton : MenuElement {
    public Transform costIconContainer;
    public UILabel costLabel;
    public GameObject freeLabel;
    public GameObject EntryPanel;
    public GameObject BuyHelpSpriteButton1;
    public GameObject BuyHelpSpriteButton2;
    public GameObject Background;
    public GameObject HelperHeaderLabel;
    public GameObject TitleLabel;

    /// <summary>
    /// Filled lazily by supportCharacterMysteryBox; a null lookup result is looked up again on the
    /// next read.
    /// </summary>
    private MysteryBoxDescription _supportCharacterMysteryBox;
    //神秘商店帮手
    private MysteryBoxDescription supportCharacterMysteryBox {
        get {
            if (_supportCharacterMysteryBox == null) {
                _supportCharacterMysteryBox = DescriptionDatabase.FindDescription<MysteryBoxDescription>(90005);
            }
            return _supportCharacterMysteryBox;
        }
    }

    /// <summary>
    /// Recomputed on each enable because the player's helper levels can change while the button is
    /// hidden.
    /// </summary>
    void OnEnable() {
        RefreshVisibility();
    }
    
    void Start() {
        RefreshLabel();
    }

    /// <summary>
    /// Only the first entry of the cost list is displayed; a free box hides the cost icon and label
    /// instead.
    /// </summary>
    private void RefreshLabel()  {
        if (supportCharacterMysteryBox.IsFree(MainController.instance.localPlayer))  {
            freeLabel.SetActive(true);
            costIconContainer.gameObject.SetActive(false);
            costLabel.gameObject.SetActive(false);
        } else {
            freeLabel.SetActive(false);
            costIconContainer.gameObject.SetActive(true);
            costLabel.gameObject.SetActive(true);
            MenuUtils.SetPrice(supportCharacterMysteryBox.cost.costs[0], costIconContainer, costLabel);
        }
    }

    //刷新notify_pet事件
    private void RefreshNotify(){
        // Sums the owned levels of the helpers still in the filtered table, for example levels 1
        // and 2 give 3. A total of 0 sends NotifyGetHelperFirst; any other total is sent as a
        // string.
        LootDescription lootDescription = CreateLootDescription();
		List<LootSubEntryItemDescription> lootSubEntries = lootDescription.GetPossibleItemEntries();
        int ownedLevelTotal = 0;//所有entry数目（确认挖到后等级才增加）
        foreach(var lootSubEntry in lootSubEntries) {
            ownedLevelTotal += GetLootSubEntryOwnedLevel(lootSubEntry);
        }

        if (ownedLevelTotal == 0)
        {
            GameEventManager.instance.NotifyGetHelperFirst();
        }
        else
        {
            GameEventManager.instance.NotifyGetHelperCount(ownedLevelTotal.ToString());
        }
    }
    public void RefreshVisibility() {
        // With any helper left to win, this object, Background and HelperHeaderLabel are shown and
        // both BuyHelpSprite buttons are hidden; with none left, the states swap.
        LootDescription lootDescription = CreateLootDescription();
		    if (lootDescription.GetPossibleItemEntries().Count > 0)
		    {
                if (gameObject != null)
                {
			        gameObject.SetActive(true);
                }
                if (Background != null)
                {
		            Background.SetActive(true);
                }    
                if (HelperHeaderLabel != null) 
                {
		            HelperHeaderLabel.SetActive(true);
                }
                if (BuyHelpSpriteButton1 != null) 
                {
		            BuyHelpSpriteButton1.SetActive(false);
                }
                if (BuyHelpSpriteButton2 != null) 
                {
		            BuyHelpSpriteButton2.SetActive(false);
                }
            }
            else 
            {
                if (gameObject != null)
                {
			        gameObject.SetActive(false);
                }
                if (Background != null)
                {
		            Background.SetActive(false);
                }    
                if (HelperHeaderLabel != null) 
                {
		            HelperHeaderLabel.SetActive(false);
                }
                if (BuyHelpSpriteButton1 != null) 
                {
		            BuyHelpSpriteButton1.SetActive(true);
                }
                if (BuyHelpSpriteButton2 != null) 
                {
		            BuyHelpSpriteButton2.SetActive(true);
                }
            }
        RefreshLabel();
    }

    private void OnClick() {
        // While a game is running, the title shows a message and nothing is deducted.
        if (MainGame.instance != null)
        {
            TitleLabel.GetComponent<UILabel>().text = "游戏中无法购买小帮手!\n请在游戏开始时购买!";
            return;
        }

        // Loot comes from the filtered description, so a helper already at max level cannot be
        // rolled.
        if (MainController.instance.localPlayer.TryDeductItemCost(supportCharacterMysteryBox, new SpendEventSource(SpendEventSourceType.BuySupportCharacter))) {
            Loots loots = CreateLootDescription().CreateLoots(new EarnEventSource(EarnEventSourceType.Purchased));
            LootItemReward reward = loots.GetReward<LootItemReward>();
            SupportCharacterDescription supportCharacterDescription = reward.itemDescription as SupportCharacterDescription;
            //将小帮手添加到玩家身上
            loots.AddToPlayer(MainController.instance.localPlayer);
            // Looked up after AddToPlayer, so the helper exists on a first unlock and its level
            // includes this purchase.
            var supportCharacter = MainController.instance.localPlayer.FindItem(supportCharacterDescription) as SupportCharacter;
            GameEventManager.instance.NotifyPurchasedSupportCharacter(supportCharacter);

            SupportCharacterMenu supportCharacterMenu = Menus.instance.supportCharacterMenu;
            supportCharacterMenu.OnSupportCharacterPurchased(supportCharacter);

            // This purchase may have raised a helper to max level and emptied the pool.
            RefreshVisibility();
            RefreshLabel();

            RefreshNotify();
        } else {
            // On failure the player is sent to the menu for the first cost they cannot afford.
            supportCharacterMysteryBox.cost.GotoFirstNotEnoughMenu(menuBase);
        }
        Menus.instance.beginPanel.button_top.SetActive(false);
        if(Menus.instance.supportCharacterMenu.BuyButton != null)
        {
            Menus.instance.supportCharacterMenu.BuyButton.RefreshVisibility();
        } 
    }

    private LootDescription CreateLootDescription() {
        // Works on a copy of the sub-entries, so the shared description is never changed. The loop
        // runs backwards so removals keep the indices valid. Example: sub-entries A, B and C, with
        // B owned at max level, leave A and C in one entry of weight 100.
        LootDescription lootDescription = supportCharacterMysteryBox.lootable.lootDescription;
        //复制一份奖励信息用于筛减
        List<LootSubEntryDescription> lootSubEntries = new List<LootSubEntryDescription>(lootDescription.entries[0].subEntryGroup.entries);
        for (int i = lootSubEntries.Count - 1; i >= 0; i--) {
            if (!IsLootSubEntryValid(lootSubEntries[i])){
                lootSubEntries.RemoveAt(i);
            }
        }
        LootEntryDescription lootEntry = new LootEntryDescription(new LootSubEntryGroupDescription(lootSubEntries), 100f);
        return new LootDescription(new List<LootEntryDescription>() {lootEntry});
    }

    //神秘商店奖励符合要求的条件：
    private bool IsLootSubEntryValid(LootSubEntryDescription lootSubEntry) {
        // Sub-entries that are not items, and items that are not helpers, are always kept.
        LootSubEntryItemDescription lootSubEntryItem = lootSubEntry as LootSubEntryItemDescription;
        if (lootSubEntryItem != null) {
            SupportCharacterDescription supportCharacterDescription = lootSubEntryItem.itemDescription as SupportCharacterDescription;
            if (supportCharacterDescription != null) {
                SupportCharacter supportCharacter = MainController.instance.localPlayer.FindItem(supportCharacterDescription) as SupportCharacter;
                if (// 如果已有这个小帮手且是满级
                    supportCharacter != null && supportCharacter.isMaxLevel) {
                    return false;
                }
            }
        }
        return true;
    }

    private int GetLootSubEntryOwnedLevel(LootSubEntryDescription lootSubEntry) {
        // Returns 0 for unowned helpers and for sub-entries that are not helper items.
        LootSubEntryItemDescription lootSubEntryItem = lootSubEntry as LootSubEntryItemDescription;
        if (lootSubEntryItem != null) {
            SupportCharacterDescription supportCharacterDescription = lootSubEntryItem.itemDescription as SupportCharacterDescription;
            if (supportCharacterDescription != null) {
                SupportCharacter supportCharacter = MainController.instance.localPlayer.FindItem(supportCharacterDescription) as SupportCharacter;
                if (supportCharacter != null) {
                        return supportCharacter.level;
                }
            }
        }
        return 0;
    }
}
