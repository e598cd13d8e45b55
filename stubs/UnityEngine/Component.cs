// Stand-in for the Unity engine: a part that an object carries.
namespace UnityEngine
{
    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }    // Object that carries it.

        public Transform transform => gameObject.transform;    // Its object's place.

        /// <summary>
        /// Copies the component with all its fields, for Instantiate.
        /// </summary>
        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }
}
