// Stand-in for UnityEngine's SleepTimeout (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
