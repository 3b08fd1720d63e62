// Stand-in for UnityEngine's AnimationCurve (Unity is not available here): src/ only copies one
// (an NGUI tween's curve) from one tween to another.
namespace UnityEngine
{
    public class AnimationCurve
    {
    }
}
