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
}
