// Stand-in for UnityEngine's Input (Unity is not available here): only what src/ uses.
// There is no player at a device, so input is idle: no touches or buttons, the pointer at the
// screen's corner; a key is down for the frame after the host presses it (Engine.PressKey).
// Taps come from the host as NGUI messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount { get { return 0; } }

        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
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
