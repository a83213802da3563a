using UnityEngine;

public class mini_game_2_player : MonoBehaviour
{
    bool canJump = true;
    [SerializeField] private float jumpSpeed;
    [SerializeField] private BoxCollider2D crouchCollider;
    [SerializeField] private BoxCollider2D standCollider;


    // Update is called once per frame
    void Update()
    {

        // handle input
        handleInput();
    }

    /// <summary>
    /// handles character input for running and jumping
    /// </summary>
    private void handleInput() {
        // W for jump
        if(Input.GetKeyDown(KeyCode.W) && canJump == true) {
            transform.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpSpeed),ForceMode2D.Impulse);
            // The jump comes back only on touching an object tagged ground.
            canJump = false;
       }


        // S for crouch

        if(Input.GetKeyDown(KeyCode.S) && canJump == true) {
            // Crouching is refused while airborne. Releasing S always switches back to the
            // standing collider, even if no crouch was started.
            crouchCollider.enabled = true;
            standCollider.enabled = false;
        } 

        if(Input.GetKeyUp(KeyCode.S)) {
            crouchCollider.enabled = false;
             standCollider.enabled = true;
        }

    }
    /// <summary>
    /// Any contact with a ground-tagged object restores the jump, including contact from the side.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.CompareTag("ground"))
        {
            canJump = true;
        }
    }
}
