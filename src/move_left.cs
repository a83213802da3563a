using UnityEngine;

public class move_left : MonoBehaviour
{
    public float speed;         //setting speed of moving
    public float leftBound;     // establishing left limit of the camera

    // Update is called once per frame
    void Update()
    {
        // sprite movement
        transform.position += Vector3.left * speed * Time.deltaTime;

        // leftBound must lie past the camera's left edge, or objects vanish while still visible.
        if (transform.position.x < leftBound)       //check if object has surpassed camera, destroy when it does
        {
            Destroy(gameObject);
        }
    }
}
