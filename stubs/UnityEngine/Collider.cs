// Stand-in for UnityEngine's Collider (Unity is not available here): only what src/ uses.
// There is no physics: a ray hits nothing, and the collider's bounds are taken as the point
// where its object stands. Hits and triggers are delivered by the host.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            return transform.position;
        }
    }
}
