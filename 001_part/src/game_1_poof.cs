using UnityEngine;

/// <summary>
/// No behaviour here; it marks the poof object.
/// </summary>
public class game_1_poof : MonoBehaviour
{
}
