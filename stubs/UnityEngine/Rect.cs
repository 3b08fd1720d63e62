// Stand-in for UnityEngine's Rect (Unity is not available here): only what src/ uses.
namespace UnityEngine
{
    public struct Rect
    {
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
