/*
 * One entry in the inbox grid, built either from a reward (its icon, its count and a Gift label)
 * or from a request collection (the item icon, the number of requesting users and a Request
 * label).
 */
using Social;
using UnityEngine;

public class RewardEntry : MonoBehaviour
{
    public Transform iconContainer;
    public UILabel amountLabel;
    public UILabel typeLabel;
	
	public RewardEntry() {}
		
    public void Init(LootReward reward)
    {
        GameObject icon = reward.CreateIcon(iconContainer);
        // A null icon just leaves the container empty; the labels are still filled.
        if (icon != null)
        {
            Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
        }
        amountLabel.text = reward.GetCount().ToString();
        typeLabel.text = Utils.LocalizationUtils.Get("Gift");
    }

    public void Init(GiftCollection request)
    {
        GameObject icon = Utils.GameObjectUtils.InstantiateGameObject(request.description.icon, iconContainer);
        if (icon != null)
        {
            Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
        }

        amountLabel.text = request.userIds.Count.ToString();
        typeLabel.text = Utils.LocalizationUtils.Get("Request");
    }
}
