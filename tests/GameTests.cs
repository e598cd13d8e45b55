using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, through the scene that the start program builds and runs.
/// </summary>
public class GameTests
{
    private readonly PlayField field;    // The scene's field.

    public GameTests()
    {
        // Build the start program's scene and run its first frame.
        Play.Build();
        Play.Run("1");
        field = Object.FindObjectOfType<PlayField>();
    }

    [Fact]
    public void FieldIsLaidOut()
    {
        // Pillars on odd/odd tiles, ground elsewhere.
        for (int z = 0; z < 12; z++)
            for (int x = 0; x < 12; x++)
                Assert.Equal(x % 2 == 1 && z % 2 == 1 ? 0 : 1, field.playField[x + z * 12]);

        // The ground tiles, the wall ring and the camera stand where the field put them.
        Assert.Equal(108, Engine.objects.Count(item => item.GetComponentInChildren<Glyph>()?.mark == '.'));
        Assert.Equal(76, Engine.objects.Count(item => item.GetComponentInChildren<Glyph>()?.mark == '#'));
        Assert.Equal(new Vector3(6, 6, -6), Camera.main.transform.position);
        Assert.StartsWith("##############\n#. . . . . . #\n#............#\n", Play.View());
    }
}
