using UnityEngine;

public class Bullet : MonoBehaviour
{
    private PlayField field;                // Reference to PlayField

    // Start is called before the first frame update
    void Start()
    {
        field = FindObjectOfType<PlayField>();
    }

    // Update is called once per frame
    void Update()
    {
        // Move forward.
        transform.position += transform.rotation * Vector3.forward * Time.deltaTime * 24.0f;

        // Check collision with all boxes.
        for(int b = 0; b < field.boxes.Count; b++)
        {
            // Perform AABB overlap test.
            if(field.boxes[b].transform.position.x - 0.5f < transform.position.x &&
                field.boxes[b].transform.position.x + 0.5f > transform.position.x &&
                field.boxes[b].transform.position.y - 0.5f < transform.position.y &&
                field.boxes[b].transform.position.y + 0.5f > transform.position.y &&
                field.boxes[b].transform.position.z - 0.5f < transform.position.z &&
                field.boxes[b].transform.position.z + 0.5f > transform.position.z)
            {
                // Get health.
                Box box = field.boxes[b].GetComponentInChildren<Box>();
                // Boxes start with health 1, so a single hit removes one unless health was raised
                // elsewhere.
                box.health--;
                if(box.health <= 0)
                    field.removeBox(b);

                // Destroy.
                Destroy(gameObject);
                // One bullet hits at most one box; returning also stops indexing the list after
                // removeBox shifted it.
                return;
            }
        }

        // Bounds allow -1 so bullets travelling over the wall ring at -1 are not destroyed right
        // away.
        if(transform.position.x < -1 || transform.position.x >= field.playFieldSize ||
            transform.position.z < -1 || transform.position.z >= field.playFieldSize)
            Destroy(gameObject);

    }
}
