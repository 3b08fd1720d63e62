// Stand-in for a Game Center leaderboard behind UnityEngine.Social (Unity and Game Center are not
// available here): it keeps its settings, and loading it finds no scores.
using System;

namespace UnityEngine.SocialPlatforms
{
    internal class EmptyLeaderboard : ILeaderboard
    {
        public string id { get; set; }
        public UserScope userScope { get; set; }
        public TimeScope timeScope { get; set; }
        public Range range { get; set; }
        public bool loading { get { return false; } }
        public IScore localUserScore { get { return null; } }
        public IScore[] scores { get; } = new IScore[0];

        public void LoadScores(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
