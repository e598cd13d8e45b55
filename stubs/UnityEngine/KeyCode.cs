// Stand-in for the Unity engine: the keys and buttons that the game reads.
namespace UnityEngine
{
    /// <summary>
    /// Keys of the keyboard and buttons of the mouse.
    /// </summary>
    public enum KeyCode
    {
        Space,
        LeftControl,
        RightControl,
        W,
        A,
        S,
        D,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Mouse0
    }
}
