// Stand-in for UnityEngine's CharacterController (Unity is not available here): only what src/ uses.
// Move moves the transform by the motion; there is nothing to collide with, so it reports no
// collision. velocity is the last motion over the frame's Time.deltaTime.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2f;
        public Vector3 velocity { get; private set; }

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            return CollisionFlags.None;
        }
    }
}
