using UnityEngine;

/// <summary>
/// Falling crate that marks its landing tile as blocked in the field grid.
/// </summary>
public class Box : MonoBehaviour
{
    private PlayField field;
    private Vector3 velocity;
    public int health;

    // Start is called before the first frame update
    void Start()
    {
        field = FindObjectOfType<PlayField>();
        velocity = Vector3.zero;
        health = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.y > 0.0f)
        {
            // Simple Euler integration under gravity, so the box falls from its spawn height of 10
            // and speeds up as it drops.
            velocity.y -= 9.807f * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
            if(transform.position.y < 0.0f)
            {
                transform.position = new Vector3(transform.position.x, 0.0f, transform.position.z);
                velocity.y = 0.0f;

                // The box only becomes an obstacle once it lands; while airborne its tile stays
                // walkable, though GetRandomTile already passes it by.
                field.SetBox((int)transform.position.x, (int)transform.position.z);
            }
        }
    }
}
