// Stand-in for the Unity engine: the scene and the frames that run the scripts in it.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the live objects and runs a frame over them, as the engine does.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();   // Live objects of the scene.
        internal static readonly List<GameObject> doomed = new List<GameObject>();    // Objects destroyed in this frame.

        /// <summary>
        /// Empties the scene, the keys and the labels.
        /// </summary>
        internal static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            GUI.labels.Clear();
        }

        /// <summary>
        /// Starts the new scripts, updates and draws all of them, then removes what was destroyed.
        /// </summary>
        internal static void RunFrame()
        {
            // Objects made during this frame wait for the next one.
            GameObject[] scene = objects.ToArray();

            // Each script starts once, before its first Update.
            Send(scene, "Start", true);
            Send(scene, "Update", false);

            // The labels are those drawn in this frame.
            GUI.labels.Clear();
            Send(scene, "OnGUI", false);

            // Destroyed objects leave the scene at the end of the frame.
            objects.RemoveAll(doomed.Contains);
            doomed.Clear();
        }

        /// <summary>
        /// Calls the named method on each script of the scene that has it.
        /// </summary>
        private static void Send(GameObject[] scene, string message, bool once)
        {
            foreach (GameObject item in scene)
            {
                foreach (Component part in item.components)
                {
                    // Only scripts get messages, and Start only the new ones.
                    if (!(part is MonoBehaviour script) || (once && script.started))
                        continue;
                    script.started |= once;

                    MethodInfo method = part.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    method?.Invoke(part, null);
                }
            }
        }
    }
}
