// Stand-in for UnityEngine's Time (Unity is not available here): only what src/ uses.
// Every frame lasts 1/30 s: deltaTime is that times timeScale, and game time advances by deltaTime;
// realtimeSinceStartup advances 1/30 s a frame whatever the timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameLength = 1f / 30f;
        private const float DefaultFixedDeltaTime = 0.02f;

        // Sums kept in double so that many small steps add up exactly enough.
        private static double gameTime;
        private static double realTime;

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = DefaultFixedDeltaTime;

        public static float deltaTime
        {
            get { return FrameLength * timeScale; }
        }

        public static float time
        {
            get { return (float)gameTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)realTime; }
        }

        public static int frameCount { get; private set; }

        // Called by Engine.Frame at the start of each frame.
        internal static void Advance()
        {
            frameCount++;
            gameTime += (double)FrameLength * timeScale;
            realTime += FrameLength;
        }

        internal static void Reset()
        {
            gameTime = 0.0;
            realTime = 0.0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = DefaultFixedDeltaTime;
        }
    }
}
