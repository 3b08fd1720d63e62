// Stand-in for UnityEngine's ContactPoint (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public struct ContactPoint
    {
        public Vector3 point;
    }
}
