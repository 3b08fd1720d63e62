// Stand-in for UnityEngine's GUI (Unity is not available here): only what src/ uses.
// Nothing is drawn; a scroll view keeps the position it is given.
namespace UnityEngine
{
    public static class GUI
    {
        public static Color backgroundColor { get; set; } = Color.white;

        public static void Box(Rect position, string text)
        {
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static void Label(Rect position, string text)
        {
        }
    }
}
