// Stand-in for UnityEngine's Mathf (Unity is not available here): only what src/ uses.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        /// <summary>Rounds to the nearest integer, halves to the even one.</summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }

        /// <summary>Linear interpolation with t clamped to [0, 1].</summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }

        /// <summary>Like Lerp, but for angles in degrees: goes the shorter way round.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = (b - a) % 360f;
            if (delta < 0f)
            {
                delta += 360f;
            }
            if (delta > 180f)
            {
                delta -= 360f;
            }
            return a + delta * Clamp(t, 0f, 1f);
        }

        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }

        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }

        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }
    }
}
