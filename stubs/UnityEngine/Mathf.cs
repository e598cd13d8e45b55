// Stand-in for the Unity engine: float maths.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Maths on floats.
    /// </summary>
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return MathF.Abs(f);
        }

        public static float Sin(float f)
        {
            return MathF.Sin(f);
        }
    }
}
