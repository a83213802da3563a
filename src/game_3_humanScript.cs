/*
 * Puts the human into its whacked state when called: collider off, whacked sprite, an upward
 * impulse of 30 on its Rigidbody2D, and animator state set to 2.
 */
using UnityEngine;

public class game_3_humanScript : MonoBehaviour
{
    [SerializeField] private Sprite humanWhacked;

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void changeToWhacked()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().sprite = humanWhacked;

        GetComponent<Rigidbody2D>().AddForce(Vector3.up * 30,ForceMode2D.Impulse);
        GetComponent<Animator>().SetInteger("state", 2);
    }
}
