// Stand-in for UnityEngine's Input (Unity is not available here): only what src/ uses.
// There is no player at a device, so input is idle: no touches, keys or buttons, the pointer at
// the screen's corner. Taps come from the host as NGUI messages.
namespace UnityEngine
{
    public static class Input
    {
        public static int touchCount { get { return 0; } }

        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }

        public static float GetAxisRaw(string axisName)
        {
            return 0f;
        }
    }
}
