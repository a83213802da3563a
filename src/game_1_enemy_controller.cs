using UnityEngine;

public class game_1_enemy_controller : MonoBehaviour
{
    public GameObject game_manager;

    /// <summary>
    /// Waypoints are set in the Inspector per enemy.
    /// </summary>
    public Transform[] waypoints;

    [SerializeField]
    public float moveSpeed = 3;

    /// <summary>
    /// Spawned where the enemy stands when a shot hits it.
    /// </summary>
    [SerializeField]
    private GameObject poof;

    // waypoint the enemy walks towards
    private int waypointIndex;

    void Start()
    {
        // stand on the first waypoint
        transform.position = waypoints[0].position;
    }

    // Update is called once per frame
    void Update()
    {
        // walk towards the next waypoint; after the last one the path starts again
        transform.position = Vector3.MoveTowards(transform.position, waypoints[waypointIndex].position, moveSpeed * Time.deltaTime);

        if (transform.position == waypoints[waypointIndex].position)
        {
            waypointIndex = (waypointIndex + 1) % waypoints.Length;
        }
    }

    /// <summary>
    /// A shot removes itself on any hit; the enemy leaves a poof and tells the manager it is gone.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<game_1_turd_controller>() != null)
        {
            Instantiate(poof, transform.position, Quaternion.identity);

            game_manager.GetComponent<game_1_game_manager>().onEnemyDeath();

            Destroy(gameObject);
        }
    }
}
