using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, through the scene that the start program builds and runs.
/// </summary>
public class GameTests
{
    private readonly PlayField field;    // The scene's field.
    private readonly Player player;      // The scene's runner.
    private readonly Star star;          // The scene's star.

    public GameTests()
    {
        // Build the start program's scene and run its first frame.
        Play.Build();
        Play.Run("1");
        field = Object.FindObjectOfType<PlayField>();
        player = Object.FindObjectOfType<Player>();
        star = Object.FindObjectOfType<Star>();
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

    [Fact]
    public void BoxDropsAndBlocksItsTileOnceLanded()
    {
        // No box before 1 s, then one at the drop height 10.
        int frame = 1;
        for (; field.boxes.Count == 0 && frame < 60; frame++)
            Play.Run("1");
        Assert.InRange(frame, 50, 51);
        Transform box = field.boxes[0].transform;
        Assert.Equal(10, box.position.y);

        // It falls, and its tile turns 3 only once it has landed.
        int x = (int)box.position.x, z = (int)box.position.z;
        for (int i = 0; i < 100 && box.position.y > 0; i++)
        {
            Assert.Equal(1, field.playField[x + z * 12]);
            Play.Run("1");
        }
        Assert.Equal(0, box.position.y);
        Assert.Equal(3, field.playField[x + z * 12]);
    }

    [Fact]
    public void RunnerRunsAndTurnsAtCrossings()
    {
        // It sets off from (0, 0, 0) toward +z.
        Assert.Equal(0, player.transform.position.x);
        Assert.InRange(player.transform.position.z, 0.01f, 0.1f);

        // With D held it passes the pillar at (1, 1) and turns toward +x at the crossing (0, 2).
        Play.Run("d 20");
        Assert.Equal(0, player.transform.position.x);
        Assert.InRange(player.transform.position.z, 1.5f, 2);
        Play.Run("d 20");
        Assert.Equal(2, player.transform.position.z);
        Assert.InRange(player.transform.position.x, 1, 1.5f);
        Assert.Equal(1, (player.transform.rotation * Vector3.forward).x, 4);

        // At the dead end (11, 2) by the wall it turns back, and faces that way.
        RunWithoutBoxes(130);
        Assert.Equal(2, player.transform.position.z);
        Assert.InRange(player.transform.position.x, 10, 10.9f);
        Assert.Equal(-1, (player.transform.rotation * Vector3.forward).x, 4);
    }

    [Fact]
    public void ShotDestroysTheBoxInItsLine()
    {
        // A box lands at (0, 6), in the runner's line.
        GameObject box = Object.Instantiate(field.BoxPrefab, new Vector3(0, 0.001f, 6), Quaternion.identity);
        field.boxes.Add(box);
        Play.Run("1");
        Assert.Equal(3, field.playField[6 * 12]);

        // Space fires a bullet that destroys it, frees its tile and is gone itself.
        Play.Run("space 15");
        Assert.Empty(field.boxes);
        Assert.Null(Object.FindObjectOfType<Box>());
        Assert.Equal(1, field.playField[6 * 12]);
        Assert.Null(Object.FindObjectOfType<Bullet>());

        // A bullet that leaves the field is destroyed.
        Play.Run("space 5");
        Assert.NotNull(Object.FindObjectOfType<Bullet>());
        Play.Run("30");
        Assert.Null(Object.FindObjectOfType<Bullet>());
    }

    [Fact]
    public void StarHangsDropsAndScores()
    {
        // After restart it hangs on a tile marked 5; it is restarted until that tile is on the near
        // row, where the runner comes by after the star has landed.
        star.restart();
        for (int i = 0; i < 1000 && (star.transform.position.z != 0 || star.transform.position.x < 2); i++)
        {
            field.removeStar((int)star.transform.position.x, (int)star.transform.position.z);
            star.restart();
        }
        int tile = (int)star.transform.position.x;
        Assert.Equal(5, field.playField[tile]);

        // It hangs 4 s at height 10, then falls.
        RunWithoutBoxes(190);
        Assert.Equal(10, star.transform.position.y);
        RunWithoutBoxes(20);
        Assert.True(star.transform.position.y < 10);

        // The runner touches it: one point, its old tile turns 1 and the new one 5.
        for (int i = 0; i < 400 && player.score == 0; i++)
            RunWithoutBoxes(1);
        Assert.Equal(1, player.score);
        Assert.Equal(1, field.playField[tile]);
        Assert.Equal(5, field.playField[(int)star.transform.position.x + (int)star.transform.position.z * 12]);
        Assert.Contains("Score: 1\n", Play.View());
    }

    [Fact]
    public void BoxEndsTheGameAndSpaceRestartsIt()
    {
        // A landed box on (0, 3) stops the runner at (0, 2), and the game is over.
        field.SetBox(0, 3);
        player.score = 2;
        Assert.Contains("Game Over!", Play.Run("40"));
        Vector3 stop = player.transform.position;
        Assert.Equal(2, stop.z);

        // Space within 1 s changes nothing.
        Assert.Contains("Game Over!", Play.Run("space 20"));
        Assert.Equal(stop.z, player.transform.position.z);
        Assert.Equal(3, field.playField[3 * 12]);

        // After that Space restores the field, removes the boxes and resets score and runner.
        Play.Run("80");
        Assert.NotEmpty(field.boxes);
        string view = Play.Run("space");
        Assert.DoesNotContain("Game Over!", view);
        Assert.Contains("Score: 0\n", view);
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.Empty(field.boxes);
        Assert.Null(Object.FindObjectOfType<Box>());
        for (int z = 0; z < 12; z++)
            for (int x = 0; x < 12; x++)
                if (x != (int)star.transform.position.x || z != (int)star.transform.position.z)
                    Assert.Equal(x % 2 == 1 && z % 2 == 1 ? 0 : 1, field.playField[x + z * 12]);
    }

    [Fact]
    public void FieldRulesFollowTheTileCodes()
    {
        // Off the field every side forbids all, and setting a box or star there changes nothing.
        int[] before = (int[])field.playField.Clone();
        foreach ((int x, int z) in new[] { (-1, 0), (12, 0), (0, -1), (0, 12) })
        {
            Assert.False(field.AllowMovement(x, z));
            Assert.False(field.AllowSpawn(x, z));
            Assert.False(field.IsBox(x, z));
            field.SetBox(x, z);
            field.SetStar(x, z);
            field.removeStar(x, z);
        }
        Assert.Equal(before, field.playField);

        // On it, the rules follow the codes: 0 wall, 1 ground, 3 box, 5 star.
        foreach ((int code, bool move, bool spawn, bool box) in new[] { (0, false, false, false), (1, true, true, false), (3, true, false, true), (5, true, false, false) })
        {
            field.playField[2 + 4 * 12] = code;
            Assert.Equal(move, field.AllowMovement(2, 4));
            Assert.Equal(spawn, field.AllowSpawn(2, 4));
            Assert.Equal(box, field.IsBox(2, 4));
        }

        // With no free tile GetRandomTile fails, and no box spawns.
        for (int i = 0; i < field.playField.Length; i++)
            if (field.playField[i] == 1)
                field.playField[i] = 3;
        Assert.Equal(new Vector3(-1, 10, -1), field.GetRandomTile());
        Play.Run("60");
        Assert.Empty(field.boxes);
    }

    /// <summary>
    /// Runs frames one at a time and takes each new box away again, so that none blocks the runner.
    /// </summary>
    private void RunWithoutBoxes(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Play.Run("1");
            while (field.boxes.Count > 0)
                field.removeBox(0);
        }
    }
}
