// Stand-in for UnityEngine's Debug (Unity is not available here): only what src/ uses.
// Each message is one write to standard output ("Warning: " and "Error: " before those kinds) and is also
// raised as Debug.logged(message, kind), kind being "Log", "Warning" or "Error".
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static event Action<string, string> logged;

        public static void Log(object message)
        {
            Write(message, "Log", "");
        }

        public static void LogWarning(object message)
        {
            Write(message, "Warning", "Warning: ");
        }

        public static void LogError(object message)
        {
            Write(message, "Error", "Error: ");
        }

        private static void Write(object message, string kind, string prefix)
        {
            string text = message == null ? "Null" : message.ToString();
            System.Console.WriteLine(prefix + text);
            if (logged != null)
            {
                logged(text, kind);
            }
        }
    }
}
