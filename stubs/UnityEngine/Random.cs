// Stand-in for UnityEngine's Random (Unity is not available here): only what src/ uses.
// The setting UNITY_RANDOM_SEED (an integer), when set, seeds it so that runs repeat.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = CreateGenerator();

        private static System.Random CreateGenerator()
        {
            int seed;
            string setting = Environment.GetEnvironmentVariable("UNITY_RANDOM_SEED");
            if (!string.IsNullOrEmpty(setting) && int.TryParse(setting.Trim(), out seed))
            {
                return new System.Random(seed);
            }
            return new System.Random();
        }

        /// <summary>A number in [0, 1].</summary>
        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }

        /// <summary>An integer in [min, max); min when max is not above min.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return generator.Next(min, max);
        }

        /// <summary>A number in [min, max].</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
