/*
 * Moves the projectile straight up at moveSpeed units per second each frame and destroys it on its
 * first 2D collision.
 */
using UnityEngine;

public class game_1_turd_controller : MonoBehaviour
{

    [SerializeField] private int moveSpeed;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        transform.position += Vector3.up * moveSpeed *Time.deltaTime;
        
    }

    void OnCollisionEnter2D(Collision2D collision) {
        Destroy(gameObject);
    }
}
