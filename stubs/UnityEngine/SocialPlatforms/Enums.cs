// Stand-in for UnityEngine.SocialPlatforms' UserScope and TimeScope (Unity is not available here):
// only the members src/ uses.
namespace UnityEngine.SocialPlatforms
{
    public enum UserScope
    {
        FriendsOnly = 1,
    }

    public enum TimeScope
    {
        AllTime = 2,
    }
}
