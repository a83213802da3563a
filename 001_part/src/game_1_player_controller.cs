using UnityEngine;

public partial class game_1_player_controller : MonoBehaviour
{
    public void start_player()
    {
        // Player movement only begins once this is called, not on scene start.
        StartCoroutine(move_player());
    }

}
