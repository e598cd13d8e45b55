// Stand-in for the Unity engine: where text sits in its rectangle.
namespace UnityEngine
{
    /// <summary>
    /// Alignment of text.
    /// </summary>
    public enum TextAnchor
    {
        LowerCenter
    }
}
