// Stand-in for the Unity engine: a rectangle on the screen.
namespace UnityEngine
{
    /// <summary>
    /// A rectangle in screen pixels.
    /// </summary>
    public struct Rect
    {
        public float x;         // Left edge.
        public float y;         // Top edge.
        public float width;     // Width.
        public float height;    // Height.

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
