// Stand-in for the Unity engine: the base of every object in a scene.
namespace UnityEngine
{
    /// <summary>
    /// Makes, destroys and finds the objects of the scene.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// Makes a live copy of the original, with a copy of each of its components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Place the copy and give it its own components.
            GameObject copy = new GameObject();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component part in original.components)
                copy.Add(part.Clone());

            // It joins the scene; the frames start and update it from the next frame on.
            Engine.objects.Add(copy);
            return copy;
        }

        /// <summary>
        /// Destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.doomed.Add(obj);
        }

        /// <summary>
        /// Finds a component of this type on a live object, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            // Look through the scene in the order the objects were made.
            foreach (GameObject item in Engine.objects)
            {
                T found = item.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }

            return null;
        }
    }
}
