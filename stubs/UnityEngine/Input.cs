// Stand-in for the Unity engine: the keys of the frame, which the start program sets.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Answers which keys are held and which were pressed in this frame.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();       // Keys held in this frame.
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();    // Keys pressed in this frame.

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed.Contains(KeyCode.Mouse0);
        }
    }
}
