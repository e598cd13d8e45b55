// Stand-in for the Unity engine: a colour.
namespace UnityEngine
{
    /// <summary>
    /// A colour with red, green, blue and alpha from 0 to 1.
    /// </summary>
    public struct Color
    {
        public float r;    // Red.
        public float g;    // Green.
        public float b;    // Blue.
        public float a;    // Alpha.

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }
}
