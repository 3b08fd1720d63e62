// Stand-in for UnityEngine's AnimationState (Unity is not available here): src/ only names the type.
namespace UnityEngine
{
    public class AnimationState
    {
    }
}
