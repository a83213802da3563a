using UnityEngine;

public class ObstacleSpawner : MonoBehaviour
{
    public GameObject[] obstaclePrefab;
    /// <summary>
    /// Spawn gaps are chosen between these two bounds; min should not exceed max.
    /// </summary>
    public float minSpawnInterval;
    public float maxSpawnInterval;
    public float speedModifier;
}
