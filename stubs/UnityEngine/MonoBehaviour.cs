// Stand-in for the Unity engine: the base of the game's scripts.
namespace UnityEngine
{
    /// <summary>
    /// A script that the frames start once, then update and draw every frame.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;    // Whether Start has run.
    }
}
