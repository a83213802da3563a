using UnityEngine;

public class game3_catScript : MonoBehaviour
{
    public void changeToWhacked()
    {
        // The cat's animator uses its own "state_cat" parameter; 3 is its whacked state.
        GetComponent<Animator>().SetInteger("state_cat", 3);
    }

}
