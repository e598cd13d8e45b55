// Stand-in for the Unity engine: the scene's camera, which the start program prints for.
namespace UnityEngine
{
    /// <summary>
    /// The camera of the scene and the size of its picture.
    /// </summary>
    public class Camera : Component
    {
        public int pixelWidth = 960;     // Width of the picture in pixels.
        public int pixelHeight = 540;    // Height of the picture in pixels.

        public static Camera main => Object.FindObjectOfType<Camera>();
    }
}
