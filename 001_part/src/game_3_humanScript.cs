using UnityEngine;

public class game_3_humanScript : MonoBehaviour
{
    public void changeToWhacked()
    {
        // The human animator uses "state"; 2 is its whacked state.
        GetComponent<Animator>().SetInteger("state", 2);
    }
}
