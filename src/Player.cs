using UnityEngine;

/// <summary>
/// Runner that moves tile to tile on its own and only uses input to pick a turn at the next tile.
/// </summary>
public class Player : MonoBehaviour
{
    public GameObject BulletPrefab;         // Prefab for bullet.

    private PlayField field;                // Reference to PlayField.
    private Star star;                      // Reference to star.
    private Vector3 target;                 // Next tile to reach.
    private Vector3 MoveDirection;          // Where the player is moving towards.
    private Vector3 ControlDirection;       // Desired direction of player at next cross-section.
    private bool IsDead;                    // Indicates whether the player has died.
    private float speed;                    // Movement speed of player.
    private float walkTimer;                // Indicates number of steps walked.
    private float restartTimer;             // Amount of time remaining before restarting.
    public int score;                       // Score keeper.

    // Start is called before the first frame update
    void Start()
    {
        field = FindObjectOfType<PlayField>();
        star = FindObjectOfType<Star>();

        transform.position = new Vector3(0, 0, 0);
        target = new Vector3(0, 0, 1);
        ControlDirection = new Vector3(0, 0, 1);
        MoveDirection = new Vector3(0, 0, 1);
        speed = 4.0f;
        restartTimer = 1.0f;
        score = 0;

        IsDead = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Do not move if player is dead.
        if (IsDead)
        {
            // Count down timer.
            restartTimer -= Time.deltaTime;

            // Check for restart.
            if(restartTimer <= 0.0f)
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
            {
                field.restart();
                // Field first so the box tiles are cleared before the star picks a free tile.
                star.restart();

                // Reset state.
                transform.position = new Vector3(0, 0, 0);
                target = new Vector3(0, 0, 1);
                ControlDirection = new Vector3(0, 0, 1);
                MoveDirection = new Vector3(0, 0, 1);
                speed = 4.0f;
                restartTimer = 1.0f;
                score = 0;
                IsDead = false;
            }

            return;
        }

        // Speed up with time.
        speed = 4.0f + score * 0.16f;

        // Tick walk timer.
        walkTimer += speed * Time.deltaTime;

        // Move towards next tile.
        Vector3 inputDirection = Vector3.zero;
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) inputDirection += Vector3.forward;
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) inputDirection += Vector3.back;
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) inputDirection += Vector3.left;
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) inputDirection += Vector3.right;

        // Discard input signal parallel to player movement direction.
        inputDirection -= MoveDirection * Vector3.Dot(inputDirection, MoveDirection);

        // Update desired direction at next cross-section.
        if(inputDirection.sqrMagnitude > 0.01f)
        {
            ControlDirection = inputDirection.normalized;
        }

        // Remove any displacement in the height axis (Y-axis).
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);

        float deltaDistance = Time.deltaTime * speed;

        // Spends this frame's distance over several tiles if needed, capped at 40 steps so a large
        // deltaTime cannot loop forever.
        for(int i = 0; i < 40 && deltaDistance > 0.00001f && !IsDead; i++)
        {
            // Check distance to next tile.
            float distanceToTile = (target - transform.position).magnitude;

            if(distanceToTile > deltaDistance)
            {
                // Step towards the tile, and use up all distance.
                transform.position += (target - transform.position).normalized * deltaDistance;
                deltaDistance = 0.0f;
            }
            else
            {
                // Reached the tile.
                transform.position = target;
                deltaDistance -= distanceToTile;

                // Set next tile.
                target = transform.position + ControlDirection;

                // Not allowed, default to move direction.
                if(!field.AllowMovement((int)target.x, (int)target.z))
                {
                    target = transform.position + MoveDirection;

                    // Not allowed, draw random turn direction.
                    if(!field.AllowMovement((int)target.x, (int)target.z))
                    {
                        Vector3 randomDirection = new Vector3(-MoveDirection.z, 0, MoveDirection.x);
                        if (Random.Range(0.0f, 1.0f) > 0.5f)
                            randomDirection = -randomDirection;

                        target = transform.position + randomDirection;

                        // Not allowed, reverse random direction.
                        if (!field.AllowMovement((int)target.x, (int)target.z))
                        {
                            target = transform.position - randomDirection;

                            // Not allowed either, so this is a dead end: turn back.
                            if (!field.AllowMovement((int)target.x, (int)target.z))
                                target = transform.position - MoveDirection;
                        }
                    }
                }

                // Check if box.
                if (field.IsBox((int)target.x, (int)target.z))
                {
                    IsDead = true;
                }

                // Update direction.
                MoveDirection = (target - transform.position).normalized;
                // Resets the wish after each tile so a turn key must be held up to the next
                // crossing.
                ControlDirection = MoveDirection;

                // Update rotation.
                Quaternion playerRotation = new Quaternion();
                playerRotation.SetLookRotation(MoveDirection, Vector3.up);
                transform.rotation = playerRotation;
            }
        }

        // Update walk bouncing.
        transform.position = new Vector3(transform.position.x, 0.1f * Mathf.Abs(Mathf.Sin(walkTimer * 4.0f)), transform.position.z);

        // Fire when certain inputs are pressed.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
        {
            Instantiate(BulletPrefab, transform.position - Vector3.up * 0.2f, transform.rotation);
        }
    }

    /**
     * Unity GUI.
     */

    private void OnGUI()
    {
        // Render score.
        GUIStyle style = new GUIStyle();
        style.fontSize = 32;
        style.normal.textColor = new Color(0, 0, 0, 0.25f);
        GUI.Label(new Rect(40, 40, 140, 24), "Score: " + score, style);
        style.normal.textColor = Color.white;
        GUI.Label(new Rect(40, 39, 140, 24), "Score: " + score, style);

        if(IsDead)
        {
            GUIStyle deathStyle = new GUIStyle();
            deathStyle.fontSize = 32;
            deathStyle.normal.textColor = new Color(0, 0, 0, 0.25f);
            deathStyle.alignment = TextAnchor.LowerCenter;
            GUI.Label(new Rect(Camera.main.pixelWidth/2 - 70, Camera.main.pixelHeight / 2 - 24, 140, 24), "Game Over!", deathStyle);
            deathStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(Camera.main.pixelWidth/2 - 70, Camera.main.pixelHeight / 2 - 24-1, 140, 24), "Game Over!", deathStyle);
        }
    }
}
