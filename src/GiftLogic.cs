/*
 * Abstract policy for combining gift rewards and requests and for deciding whether a gift may be
 * sent to a user. The default GetCombinedRequests copies each request collection with duplicate
 * user IDs removed.
 */
using System.Collections.Generic;
using System.Linq;

public abstract class GiftLogic
{
    public abstract List<LootReward> GetCombinedRewards(List<LootReward> individualRewards);
    public abstract bool CanSendTo(int giftId, string userId);

    public virtual List<GiftCollection> GetCombinedRequests(List<GiftCollection> individualRequests)
    {
        List<GiftCollection> combinedRequests = new List<GiftCollection>();

        foreach (GiftCollection individual in individualRequests)
        {
            GiftCollection combined = new GiftCollection(individual.description);
            // Collections that share a description are not merged. Only the IDs within one
            // collection are deduplicated, so [a, b, a] becomes [a, b].
            combined.userIds = individual.userIds.Distinct().ToList<string>();
            combinedRequests.Add(combined);
        }

        return combinedRequests;
    }
}
