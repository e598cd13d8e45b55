using UnityEngine;

/// <summary>
/// What an object looks like to the camera above it: one character for its tile.
/// </summary>
public class Glyph : Component
{
    public char mark;    // Character printed on the object's tile.

    public Glyph(char mark)
    {
        this.mark = mark;
    }
}
