// Stand-in for UnityEngine's BoxCollider (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
    }
}
