// Stand-in for the Unity engine: the look of a label in one state.
namespace UnityEngine
{
    /// <summary>
    /// Text colour of a label in one state.
    /// </summary>
    public class GUIStyleState
    {
        public Color textColor;    // Colour of the text.
    }
}
