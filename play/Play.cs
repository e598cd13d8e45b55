using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Start program: does the engine's part for the game's scripts. It builds the scene, runs the
/// frames for each typed line of keys and prints what the camera would show.
/// </summary>
public static class Play
{
    public const int FieldSize = 12;    // playFieldSize of the scene's field.

    public static void Main()
    {
        // Build the scene, then run each typed line to the end of the input.
        Build();
        string line;
        while ((line = System.Console.ReadLine()) != null)
            System.Console.Write(Run(line));
    }

    /// <summary>
    /// Builds the scene that the scripts expect: camera, field, runner and star.
    /// </summary>
    public static void Build()
    {
        // Start from an empty scene.
        Engine.Reset();

        // The prefabs, each with the look of its tile.
        GameObject ground = new GameObject(new Glyph('.'));
        GameObject wall = new GameObject(new Glyph('#'));
        GameObject box = new GameObject(new Box(), new Glyph('B'));
        GameObject bullet = new GameObject(new Bullet(), new Glyph('o'));

        // The scene's objects, the star above the middle ground tile at the drop height 10.
        PlayField field = new PlayField { playFieldSize = FieldSize, GroundPrefab = ground, WallPrefab = wall, BoxPrefab = box };
        Object.Instantiate(new GameObject(new Camera()), Vector3.zero, Quaternion.identity);
        Object.Instantiate(new GameObject(field), Vector3.zero, Quaternion.identity);
        Object.Instantiate(new GameObject(new Player { BulletPrefab = bullet }, new Glyph('P')), Vector3.zero, Quaternion.identity);
        Object.Instantiate(new GameObject(new Star(), new Glyph('*')), new Vector3(FieldSize / 2, 10, FieldSize / 2), Quaternion.identity);
    }

    /// <summary>
    /// Runs one typed line: the keys to hold and the number of frames. Returns what to print.
    /// </summary>
    public static string Run(string line)
    {
        // Read the words: a number of frames, or the name of a key.
        int frames = 1;
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string word in line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (int.TryParse(word, out int count))
                frames = count;
            else if (System.Enum.TryParse(word, true, out KeyCode key) && System.Enum.IsDefined(key))
                keys.Add(key);
            else
                return "Unknown key: " + word + "\n";
        }

        // The keys are held in every frame and pressed in the first.
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < frames; i++)
        {
            Input.pressed.Clear();
            if (i == 0)
                Input.pressed.UnionWith(keys);
            Engine.RunFrame();
        }

        return View();
    }

    /// <summary>
    /// The field seen from above, far row first, and the labels drawn in the last frame.
    /// </summary>
    public static string View()
    {
        // One character a tile, from the wall at x -1 to the wall at x FieldSize.
        int width = FieldSize + 2;
        char[] tiles = Enumerable.Repeat(' ', width * (FieldSize + 1)).ToArray();
        float[] tops = Enumerable.Repeat(float.MinValue, tiles.Length).ToArray();

        // The uppermost object on each tile shows.
        foreach (GameObject item in Engine.objects)
        {
            Glyph glyph = item.GetComponentInChildren<Glyph>();
            Vector3 position = item.transform.position;
            int x = (int)System.MathF.Round(position.x) + 1;
            int z = (int)System.MathF.Round(position.z);
            if (glyph == null || x < 0 || x >= width || z < 0 || z > FieldSize || position.y < tops[x + z * width])
                continue;
            tiles[x + z * width] = glyph.mark;
            tops[x + z * width] = position.y;
        }

        // Far row first, then each label once and a blank line.
        StringBuilder text = new StringBuilder();
        for (int z = FieldSize; z >= 0; z--)
            text.Append(tiles, z * width, width).Append('\n');
        foreach (string label in GUI.labels.Distinct())
            text.Append(label).Append('\n');
        return text.Append('\n').ToString();
    }
}
