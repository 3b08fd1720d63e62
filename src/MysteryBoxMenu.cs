/*
 * Opens a mystery box item. It draws the box's loot, shows the name of its item reward, adds the
 * loot to the local player, activates the menu and plays the sound if one is assigned. If
 * CreateLoots returns null, nothing is shown or added.
 */
using UnityEngine;

public class MysteryBoxMenu : MonoBehaviour
{
    public AudioClip soundEffect;
    public UISprite itemSprite;
    public UILabel itemName;
    public MenuBase menuBase;

    public void ShowAndAddMysteryBoxItem(Item.BaseItem mysteryBoxItem)
    {
        MysteryBoxDescription mysteryBoxDescription = mysteryBoxItem.description as MysteryBoxDescription;
        Loots loot = mysteryBoxDescription.CreateLoots(new EarnEventSource(EarnEventSourceType.Others));
        if (loot != null)
        {
            LootItemReward lootItemReward = loot.GetReward<LootItemReward>();
            itemName.text = lootItemReward.GetName();
            loot.AddToPlayer(MainController.instance.localPlayer);
            menuBase.Activate();
            if (soundEffect != null)
            {
                NGUITools.PlaySound(soundEffect);
            }
        }
    }
}
