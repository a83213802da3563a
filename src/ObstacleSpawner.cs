using System.Collections;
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

    void Start()
    {
        StartCoroutine("spawnObstacle");
    }

    /// <summary>
    /// Waits a random gap, spawns a random obstacle here and sends it left at its own speed times
    /// speedModifier, then restarts itself.
    /// </summary>
    IEnumerator spawnObstacle()
    {
        yield return new WaitForSeconds(Random.Range(minSpawnInterval, maxSpawnInterval));

        GameObject obstacle = Instantiate(obstaclePrefab[Random.Range(0, obstaclePrefab.Length)], transform.position, Quaternion.identity);
        obstacle.GetComponent<move_left>().speed = obstacle.GetComponent<Obstacles>().speed * speedModifier;

        StartCoroutine("spawnObstacle");
    }
}
