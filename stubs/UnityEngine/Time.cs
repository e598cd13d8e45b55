// Stand-in for the Unity engine: the frame clock.
namespace UnityEngine
{
    /// <summary>
    /// Time of the frames, which run at a fixed step.
    /// </summary>
    public static class Time
    {
        public static float deltaTime => 0.02f;    // Seconds a frame.
    }
}
