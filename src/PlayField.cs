using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tile codes in playField: 0 wall pillar, 1 walkable ground, 3 landed box, 5 star.
/// </summary>
public class PlayField : MonoBehaviour
{
    public GameObject GroundPrefab;         // Prefab for ground tile.
    public GameObject WallPrefab;           // Prefab for wall tile.
    public GameObject BoxPrefab;            // Prefab for box.

    private Player player;                  // Reference to player.
    public int playFieldSize;               // Size of the playing field.
    public int[] playField;                 // Tile values of the playing field.

    private float boxSpawnTimer;            // Time remaining to spawn next box.
    public List<GameObject> boxes;          // List of all boxes currently in play.

    // Start is called before the first frame update
    void Start()
    {
        boxSpawnTimer = 1.0f;
        boxes = new List<GameObject>();

        player = FindObjectOfType<Player>();

        // Generate playing field data.
        playField = new int[playFieldSize * playFieldSize];

        for(int y = 0; y < playFieldSize; y++)
        {
            for(int x = 0; x < playFieldSize; x++)
            {
                // Odd x with odd y is a pillar, giving lanes on every even row and column; a size
                // of 5 gives 9 pillars.
                if(x % 2 == 1 && y % 2 == 1)
                {
                    // Wall tile.
                    playField[x + y * playFieldSize] = 0;
                }
                else
                {
                    // Ground tile.
                    Instantiate(GroundPrefab, new Vector3(x, -1, y), Quaternion.identity);
                    playField[x + y * playFieldSize] = 1;
                }
            }
        }

        // Generate level boundaries.
        for(int x = 0; x < playFieldSize; x++)
        {
            // Random.Range with int arguments excludes the max, so only 0, 90 and 180 degree turns
            // are ever chosen.
            Instantiate(WallPrefab, new Vector3(x, -1, playFieldSize), Quaternion.Euler(new Vector3(0, Random.Range(0,3) * 360.0f / 4.0f, 0.0f)));
            Instantiate(WallPrefab, new Vector3(x, 0, playFieldSize), Quaternion.Euler(new Vector3(0, Random.Range(0,3) * 360.0f / 4.0f, 0.0f)));
        }

        // One step longer than the field so the side walls also cover the corner at playFieldSize.
        for(int y = 0; y < playFieldSize+1; y++)
        {
            Instantiate(WallPrefab, new Vector3(playFieldSize, -1, y), Quaternion.Euler(new Vector3(0, Random.Range(0,3) * 360.0f / 4.0f, 0.0f)));
            Instantiate(WallPrefab, new Vector3(playFieldSize, 0, y), Quaternion.Euler(new Vector3(0, Random.Range(0,3) * 360.0f / 4.0f, 0.0f)));
            Instantiate(WallPrefab, new Vector3(-1, -1, y), Quaternion.Euler(new Vector3(0, Random.Range(0,3) * 360.0f / 4.0f, 0.0f)));
            Instantiate(WallPrefab, new Vector3(-1, 0, y), Quaternion.Euler(new Vector3(0, Random.Range(0,3) * 360.0f / 4.0f, 0.0f)));
        }

        // Setup camera.
        Vector3 camPosition = Vector3.right * (playFieldSize / 2) + Vector3.up * (2 * playFieldSize / 3) - Vector3.forward * (playFieldSize / 2) - Vector3.up * (playFieldSize / 6);
        // Integer division throughout: with size 12 the camera sits at (6, 6, -6) and looks at (6,
        // -2, 6).
        Vector3 target = Vector3.right * (playFieldSize / 2) + Vector3.forward * (playFieldSize / 2) - Vector3.up * (playFieldSize / 6);
        Vector3 camDirection = target - camPosition;
        Quaternion camAngle = new Quaternion();
        camAngle.SetLookRotation(camDirection, Vector3.up);
        Camera.main.transform.rotation = camAngle;
        Camera.main.transform.position = camPosition;
    }

    /// <summary>
    /// Restores the grid codes without spawning tiles again, since the ground and wall objects from
    /// Start are kept.
    /// </summary>
    public void restart()
    {
        // Generate playing field data.
        for (int y = 0; y < playFieldSize; y++)
        {
            for (int x = 0; x < playFieldSize; x++)
            {
                if (x % 2 == 1 && y % 2 == 1)
                {
                    // Wall tile.
                    playField[x + y * playFieldSize] = 0;
                }
                else
                {
                    // Ground tile.
                    playField[x + y * playFieldSize] = 1;
                }
            }
        }

        // Destroy all boxes.
        for (int b = 0; b < boxes.Count; b++)
            Destroy(boxes[b]);
        // Clear after Destroy because Destroy is deferred to the end of the frame and the list
        // still holds the objects.
        boxes.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        // Count down to spawning a new box.
        boxSpawnTimer -= Time.deltaTime;

        if(boxSpawnTimer <= 0.0f)
        {
            // Find a spot for the box.
            Vector3 boxPosition = GetRandomTile();

            // GetRandomTile returns x = -1 on failure; the -0.1 margin guards against float error
            // on the valid tile 0.
            if(boxPosition.x >= -0.1f)
            {
                // Spawn.
                GameObject newBox = Instantiate(BoxPrefab, boxPosition, Quaternion.identity);

                // The timer is only reset after a successful spawn, so on a full field a spawn is
                // retried every frame.
                if(newBox != null)
                    boxes.Add(newBox);

                // Reset spawn timer.
                boxSpawnTimer = 2.0f - player.score * 0.04f;
            }
        }
    }

    /**
     * GetRandomTile:    Returns a random tile in the playing field.
     */
    public Vector3 GetRandomTile()
    {
        bool success = false;
        
        // Capped at 100 tries so a nearly full field cannot stall the frame; free tiles may then
        // be missed.
        for(int i = 0; i < 100 && !success; i++)
        {
            int x = Random.Range(0, playFieldSize);
            int y = Random.Range(0, playFieldSize);

            // A box still falling onto a tile has not marked it yet, so its tile is passed by too.
            if(AllowSpawn(x, y) && !boxes.Exists(box => (int)box.transform.position.x == x && (int)box.transform.position.z == y))
            {
                success = true;
                // Height 10 is the drop height for boxes and stars.
                return new Vector3(x, 10, y);
            }
        }

        return new Vector3(-1, 10, -1); // Invalid tile.
    }

    /**
     * AllowMovement:    Checks whether this point in the play field allows for movement.
     */
    public bool AllowMovement(int pX, int pY)
    {
        // Check boundaries.
        if(pX < 0 || pX >= playFieldSize || pY < 0 || pY >= playFieldSize)
        {
            return false;
        }
        else
        {
            // Cannot walk if tile value is 0 or lower.
            return playField[pX + pY * playFieldSize] > 0 ? true : false;
        }
    }
    /**
     * AllowSpawn:    Checks whether this point in the play field allows for enemy spawn.
     */
    public bool AllowSpawn(int pX, int pY)
    {
        // Check boundaries.
        if(pX < 0 || pX >= playFieldSize || pY < 0 || pY >= playFieldSize)
        {
            return false;
        }
        else
        {
            // Cannot spawn if tile value is not 1.
            return playField[pX + pY * playFieldSize] == 1 ? true : false;
        }
    }
    /**
     * IsBox:    Checks whether this point in the play field has a box.
     */
    public bool IsBox(int pX, int pY)
    {
        if(pX < 0 || pX >= playFieldSize || pY < 0 || pY >= playFieldSize)
        {
            return false;
        }
        else
        {
            return playField[pX + pY * playFieldSize] == 3;
        }
    }
    /**
     * SetBox:    Adds a box to the playfield at this point.
     */
    public void SetBox(int pX, int pY)
    {
        // Check boundaries.
        if(pX < 0 || pX >= playFieldSize || pY < 0 || pY >= playFieldSize)
        {
            return;
        }

        // Set to 3.
        playField[pX + pY * playFieldSize] = 3;
    }
    /**
     * removeBox:    Removes a box from the field.
     */
    public void removeBox(int pBoxID)
    {
        // Index from the box's world position; the cast truncates, so it relies on boxes resting
        // on whole-number tiles.
        playField[(int)boxes[pBoxID].transform.position.x + (int)boxes[pBoxID].transform.position.z * playFieldSize] = 1;
        Destroy(boxes[pBoxID]);
        boxes.RemoveAt(pBoxID);
    }
    /**
     * SetStar:    Adds a star to the playfield at this point.
     */
    public void SetStar(int pX, int pY)
    {
        // Check boundaries.
        if (pX < 0 || pX >= playFieldSize || pY < 0 || pY >= playFieldSize)
        {
            return;
        }

        // Set to 5.
        playField[pX + pY * playFieldSize] = 5;
    }
    /**
     * removeStar:    Removes a star from the field.
     */
    public void removeStar(int pX, int pY)
    {
        // Check boundaries.
        if (pX < 0 || pX >= playFieldSize || pY < 0 || pY >= playFieldSize)
        {
            return;
        }

        // Set to 1.
        playField[pX + pY * playFieldSize] = 1;
    }
}
