// Stand-in for UnityEngine's ControllerColliderHit (Unity is not available here): only what src/ uses.
// The host makes one when it delivers a character controller's hit, as the engine would.
namespace UnityEngine
{
    public class ControllerColliderHit
    {
        public GameObject gameObject;
    }
}
