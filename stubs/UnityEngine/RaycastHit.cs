// Stand-in for UnityEngine's RaycastHit (Unity is not available here): only what src/ uses.
// Nothing is ever hit here, so it stays at its default.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
    }
}
