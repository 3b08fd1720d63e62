// Stand-in for UnityEngine's Social (Game Center here; Unity and Game Center are not available):
// only what src/ uses. The sign-in service can't be had, so the local user is not signed in,
// loads find nothing, reports fail and the platform's screens do not open.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ILocalUser signedOutUser = new SignedOutLocalUser();

        public static ILocalUser localUser { get { return signedOutUser; } }

        public static ILeaderboard CreateLeaderboard()
        {
            return new EmptyLeaderboard();
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            if (callback != null)
            {
                callback(new IUserProfile[0]);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ShowAchievementsUI()
        {
        }

        public static void ShowLeaderboardUI()
        {
        }
    }
}
