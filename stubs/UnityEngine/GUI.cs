// Stand-in for the Unity engine: on-screen text, kept for the start program to print.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Draws labels on the screen.
    /// </summary>
    public static class GUI
    {
        internal static readonly List<string> labels = new List<string>();    // Texts drawn in this frame.

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }
    }
}
