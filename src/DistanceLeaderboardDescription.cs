/*
 * Adds a distance score submitter to the given object and links it back to this description.
 */
using UnityEngine;

public class DistanceLeaderboardDescription : LeaderboardDescription
{
    public override LeaderboardScoreSubmitter CreateScoreSubmitter( GameObject parent )
    {
        DistanceLeaderboardScoreSubmitter result = parent.AddComponent<DistanceLeaderboardScoreSubmitter>();
        result.leaderboardDescription = this;
        return result;
    }
}
