using UnityEngine;

/// <summary>
/// Star that waits 4 seconds at its spawn height, then falls and scores when the player touches it.
/// </summary>
public class Star : MonoBehaviour
{
    private PlayField field;         // Reference to PlayField to place the star.
    private Player player;           // Reference to player.
    private Vector3 velocity;        // Star velocity.
    private float timer;             // Time till star drops.

    // Start is called before the first frame update
    void Start()
    {
        field = FindObjectOfType<PlayField>();
        player = FindObjectOfType<Player>();
        timer = 0.0f;
    }

    /// <summary>
    /// Also the first spawn, since Start sets no position; the tile is marked 5 at once so boxes
    /// avoid it while the star hangs.
    /// </summary>
    public void restart()
    {
        // Find a place to spawn the star.
        Vector3 spawnPosition = field.GetRandomTile();
        field.SetStar((int)spawnPosition.x, (int)spawnPosition.z);
        transform.position = spawnPosition;
        velocity = Vector3.zero;

        // Prepare for drop.
        timer = 4.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Count down until dropping.
        timer -= Time.deltaTime;

        // Until the first restart this timer is 0, so the star falls from wherever it was placed.
        if(timer > 0)
        {
            return;
        }

        // Update physics if in mid-air.
        if (transform.position.y > 0.0f)
        {
            velocity.y -= 9.807f * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
            if (transform.position.y < 0.0f)
            {
                // Correct position to rest on ground.
                transform.position = new Vector3(transform.position.x, 0.0f, transform.position.z);
                velocity.y = 0.0f;
            }
        }

        // Check collision with player.
        if(player.transform.position.x - 0.5f <= transform.position.x + 0.25f &&
            player.transform.position.x + 0.5f >= transform.position.x - 0.25f &&
            player.transform.position.y - 0.5f <= transform.position.y + 0.25f &&
            player.transform.position.y + 0.5f >= transform.position.y - 0.25f &&
            player.transform.position.z - 0.5f <= transform.position.z + 0.25f &&
            player.transform.position.z + 0.5f >= transform.position.z - 0.25f)
        {
            // Collect star.
            player.score++;
            // Frees the tile before restart sets a new one; the old tile becomes ground again.
            field.removeStar((int)transform.position.x, (int)transform.position.z);

            // Respawn after small delay.
            restart();
        }
    }
}
