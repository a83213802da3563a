/*
 * Holds an obstacle's base speed, which the spawner scales per instance.
 */
using UnityEngine;

public class Obstacles : MonoBehaviour
{
    [SerializeField]
    public float speed;
}
