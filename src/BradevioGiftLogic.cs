/*
 * Gift rules: turns a list of rewards into at most one friend-energy reward and one coin reward,
 * and allows sending one gift of each kind per user per day.
 */
using System.Collections.Generic;
using Social;
public class BradevioGiftLogic : GiftLogic
{
    public override List<LootReward> GetCombinedRewards(List<LootReward> individualRewards)
    {
        List<LootReward> resultingRewards = new List<LootReward>();
        LootFriendEnergyReward friendEnergyReward = new LootFriendEnergyReward();
        LootCoinReward substituteCoinReward = new LootCoinReward();

        LocalPlayer localPlayer = MainController.instance.localPlayer;
        // The gift history is brought up to date before today's claim count is read.
        localPlayer.giftHistory.Update(DateTimeManager.instance.Now);
        int giftsClaimedToday = localPlayer.giftHistory.giftsClaimedToday;

        foreach (LootReward reward in individualRewards)
        {
            // Only friend-energy rewards count; rewards of any other type are dropped.
            if (reward is LootFriendEnergyReward)
            {
                // Energy is granted while current energy plus what has been gathered here stays
                // below 6, otherwise the gift pays coins; e.g. with energy 4 and gifts of 1 each,
                // the first two add energy and the third becomes coins.
                if (MainController.instance.localPlayer.friendEnergy + friendEnergyReward.amount < 6)
                {
                    friendEnergyReward.amount += reward.GetCount();
                }
                else
                {
                    substituteCoinReward.amount += GetCoinSubstituteAmount(giftsClaimedToday);
                }
                // Every energy gift advances the count, whether it paid energy or coins, so later
                // coin substitutes pay less.
                giftsClaimedToday++;
            }
        }

        // Rewards with a zero amount are left out, so the result may be empty.
        if (friendEnergyReward.amount > 0)
        {
            resultingRewards.Add(friendEnergyReward);
        }

        if (substituteCoinReward.amount > 0)
        {
            resultingRewards.Add(substituteCoinReward);
        }

        return resultingRewards;
    }

    /// <summary>
    /// Coins for one substituted gift by gifts claimed today: 0–4 pays 50, 5–14 pays 20, 15–44 pays
    /// 10, 45–99 pays 5, and 100 or more pays 0.
    /// </summary>
    private int GetCoinSubstituteAmount(int giftsClaimedToday)
    {
        int amount;

        if (giftsClaimedToday < 5)
        {
            amount = 50;
        }
        else if (giftsClaimedToday < 15)
        {
            amount = 20;
        }
        else if (giftsClaimedToday < 45)
        {
            amount = 10;
        }
        else if (giftsClaimedToday < 100)
        {
            amount = 5;
        }
        else
        {
            amount = 0;
        }

        return amount;
    }

    public override bool CanSendTo(int giftId, string userId)
    {
        //only send one of each kind per user per day
        return !MainController.instance.localPlayer.giftHistory.HasSentToday(giftId, userId);
    }
}
