// Stand-in for the Unity engine: how a label looks.
namespace UnityEngine
{
    /// <summary>
    /// Font size, colour and alignment of a label.
    /// </summary>
    public class GUIStyle
    {
        public int fontSize;                               // Size of the font.
        public GUIStyleState normal = new GUIStyleState(); // Look in the normal state.
        public TextAnchor alignment;                       // Where the text sits in its rectangle.
    }
}
