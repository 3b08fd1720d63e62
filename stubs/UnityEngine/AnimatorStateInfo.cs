// Stand-in for UnityEngine's AnimatorStateInfo (Unity is not available here): src/ only names the type.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
