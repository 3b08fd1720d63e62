// Stand-in for UnityEngine's Gizmos (Unity is not available here): only what src/ uses.
// Gizmos are drawn by the editor only, so nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
