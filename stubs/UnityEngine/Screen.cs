// Stand-in for UnityEngine's Screen (Unity is not available here): only what src/ uses.
// The size comes from the setting UNITY_SCREEN_SIZE ("WxH", e.g. 1136x640), default 960x640.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        private static readonly int[] size = ReadSize();

        public static int width { get { return size[0]; } }
        public static int height { get { return size[1]; } }

        /// <summary>SleepTimeout.NeverSleep, or -2: the system's setting (the start value).</summary>
        public static int sleepTimeout { get; set; } = -2;

        private static int[] ReadSize()
        {
            string setting = Environment.GetEnvironmentVariable("UNITY_SCREEN_SIZE");
            if (!string.IsNullOrEmpty(setting))
            {
                string[] parts = setting.Trim().ToLowerInvariant().Split('x');
                int w, h;
                if (parts.Length == 2 && int.TryParse(parts[0], out w) && int.TryParse(parts[1], out h) && w > 0 && h > 0)
                {
                    return new[] { w, h };
                }
            }
            return new[] { 960, 640 };
        }
    }
}
