// Stand-in for the Unity engine: where an object stands and how it is turned.
namespace UnityEngine
{
    /// <summary>
    /// Position and rotation of an object.
    /// </summary>
    public class Transform
    {
        public Vector3 position;                          // Place in the world.
        public Quaternion rotation = Quaternion.identity; // Rotation in the world.
    }
}
