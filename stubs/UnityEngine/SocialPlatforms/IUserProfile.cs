// Stand-in for UnityEngine.SocialPlatforms' IUserProfile (Unity is not available here): only what src/ uses.
namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        Texture2D image { get; }
    }
}
