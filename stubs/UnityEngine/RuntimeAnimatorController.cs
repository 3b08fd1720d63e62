// Stand-in for UnityEngine's RuntimeAnimatorController (Unity is not available here): an asset that
// src/ only hands to an Animator.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
