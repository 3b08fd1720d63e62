// Stand-in for UnityEngine's Rigidbody (Unity is not available here): only what src/ uses.
// It keeps the settings; nothing moves it.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
    }
}
