// Stand-in for UnityEngine.SocialPlatforms' Range (Unity is not available here): only what src/ uses.
namespace UnityEngine.SocialPlatforms
{
    public struct Range
    {
        public int from;
        public int count;
    }
}
