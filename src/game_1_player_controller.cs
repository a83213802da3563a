using System.Collections;
using UnityEngine;

/// <summary>
/// Moves the player left and right within -xBound..xBound and fires projectiles on a fixed period
/// once started.
/// </summary>
public class game_1_player_controller : MonoBehaviour
{


    [SerializeField] private int moveSpeed;

    /// <summary>
    /// This is the full firing period in seconds. Each half of it is spent showing one sprite.
    /// </summary>
    [SerializeField] private float turdInterval; // laser interval

    [SerializeField] private GameObject projectile;

    /// <summary>
    /// After each frame's move, the x position is clamped back into -xBound..xBound.
    /// </summary>
    [SerializeField] private int xBound; // X bound for player movement

    // sprites for controling sprite changes
    [SerializeField] private Sprite beforePoop;
    [SerializeField] private Sprite afterPoop;
    private SpriteRenderer spriteRenderer;


    [SerializeField] private game_1_game_manager game_manager;

    // sounds
    [Header("sounds")]
    [SerializeField] private AudioSource poopShootSound;


    private void Start() {

    }

    /// <summary>
    /// Called from the manager's start_game, so nothing fires before the game starts. It caches the
    /// renderer that the firing loop relies on.
    /// </summary>
    public void start_player() 
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = beforePoop;
        // start shooting turd-lets
        StartCoroutine("fire");

        // Player movement only begins once this is called, not on scene start.
        StartCoroutine(move_player());
    }


    // runs once per frame after start_player
    IEnumerator move_player()
    {
        while (true)
        {
            yield return null;

            // Handle basic movement
            handleMovement();


            // x bound
            if (transform.position.x > xBound )
            {
                // set position to bound 
                transform.position = new Vector2( xBound, transform.position.y) ;
            }
  
            else if (transform.position.x < -xBound )
            {
                // set position to bound 
                transform.position = new Vector2(-xBound, transform.position.y) ;
            }
        }
    }

    private void handleMovement()
    {
        float horizontal = Input.GetAxis("Horizontal");
        // The axis value lies in -1..1, so the player moves at most moveSpeed units per second.
        this.transform.position += new Vector3(horizontal * moveSpeed * Time.deltaTime, 0, 0);
    }


    /// <summary>
    /// Fires one shot per turdInterval, spawned one unit above the player. With turdInterval 1,
    /// afterPoop shows for 0.5 s, then beforePoop for 0.5 s, then the next shot fires.
    /// </summary>
    IEnumerator fire()
    {
        // play sound 
        poopShootSound.Play();

        // create laser
        Instantiate(projectile, new Vector2(transform.position.x, transform.position.y + 1), projectile.transform.rotation);

        GetComponent<SpriteRenderer>().sprite = afterPoop;

        yield return new WaitForSeconds(turdInterval/2);

        GetComponent<SpriteRenderer>().sprite = beforePoop;

        yield return new WaitForSeconds(turdInterval/2);

        // basically create a loop of this coroutine  
        StartCoroutine("fire");
    }
}
