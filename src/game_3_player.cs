/*
 * Declares a player component with no fields or behaviour.
 */
using UnityEngine;

public class game_3_player : MonoBehaviour
{
}
