// Stand-in for UnityEngine.SocialPlatforms' IScore (Unity is not available here): only what src/ uses.
namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        string userID { get; }
        long value { get; }
    }
}
