// Stand-in for UnityEngine's Physics (Unity is not available here): only what src/ uses.
// There is no physics world, so a ray finds nothing.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
