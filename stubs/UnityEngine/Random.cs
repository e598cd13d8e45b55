// Stand-in for the Unity engine: random numbers.
namespace UnityEngine
{
    /// <summary>
    /// Random numbers in a range.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();    // Source of the numbers.

        /// <summary>
        /// An int from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        /// <summary>
        /// A float from min to max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
