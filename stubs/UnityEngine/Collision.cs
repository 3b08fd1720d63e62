// Stand-in for UnityEngine's Collision (Unity is not available here): only what src/ uses.
// The host makes one when it delivers a collision, as the engine would.
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts = new ContactPoint[0];
        public Vector3 relativeVelocity;
    }
}
