// Stand-in for the Unity engine: an object in the scene or a prefab.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object with a place in the world and the components it carries.
    /// </summary>
    public class GameObject : Object
    {
        public Transform transform { get; } = new Transform();                   // Position and rotation.
        internal readonly List<Component> components = new List<Component>();    // Components it carries.

        /// <summary>
        /// Makes an object that is not in the scene, such as a prefab, carrying these components.
        /// </summary>
        internal GameObject(params Component[] parts)
        {
            foreach (Component part in parts)
                Add(part);
        }

        /// <summary>
        /// Adds a component to this object.
        /// </summary>
        internal void Add(Component part)
        {
            part.gameObject = this;
            components.Add(part);
        }

        /// <summary>
        /// Returns the first component of this type that the object carries, or null.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            foreach (Component part in components)
            {
                if (part is T found)
                    return found;
            }

            return default;
        }
    }
}
