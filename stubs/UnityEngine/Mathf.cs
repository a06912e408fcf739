// Stand-in for the Unity engine: float helpers.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static float Abs(float value) => Math.Abs(value);
        /// <summary>
        /// Halves round away from zero here (2.5 gives 3), unlike Unity, which rounds them to even.
        /// </summary>
        public static float Round(float value) => (float)Math.Round(value, MidpointRounding.AwayFromZero);
        public static int CeilToInt(float value) => (int)Math.Ceiling(value);
    }
}
