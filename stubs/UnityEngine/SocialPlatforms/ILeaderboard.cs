// Stand-in for UnityEngine.SocialPlatforms' ILeaderboard (Unity is not available here): only what src/ uses.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILeaderboard
    {
        string id { get; set; }
        UserScope userScope { get; set; }
        TimeScope timeScope { get; set; }
        Range range { get; set; }
        bool loading { get; }
        IScore localUserScore { get; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }
}
