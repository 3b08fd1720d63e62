// Stand-in for UnityEngine's SphereCollider (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }
}
