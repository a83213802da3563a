/*
 * Puts the cat into its whacked state when called: whacked sprite, box collider off so it stops
 * colliding, and animator state_cat set to 3.
 */
using UnityEngine;

public class game3_catScript : MonoBehaviour
{

    [SerializeField] private Sprite catWhacked;

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void changeToWhacked()
    {
        GetComponent<SpriteRenderer>().sprite = catWhacked;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Animator>().SetInteger("state_cat", 3);
    }
}
