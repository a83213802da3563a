using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;


/// <summary>
/// main script for this scene, rendomise sritea and handle health values
/// </summary>
public partial class FoodRandomiser : MonoBehaviour
{


    /// <summary>
    /// foodValue also sets the food's effect. 15 makes the cat puke, 10 counts as junk, and any
    /// other value only adds to the score.
    /// </summary>
    [System.Serializable]
    public class foodData {
        public Sprite foodSprite;
         public float foodValue;
        /// <summary>
        /// Kept as a string naming which cat sprite to show for this food.
        /// </summary>
         public string catSpriteType;
    }



    // sprites
    [SerializeField] private List<foodData> foodSpriteArray;
    [SerializeField] private SpriteRenderer spriteRendererA;
    [SerializeField] private SpriteRenderer spriteRendererB;
    [SerializeField] private SpriteRenderer spriteRendererC;

    /// <summary>
    /// Holds the three foods on screen. Index 0 is left, 1 is the middle and 2 is right, matching
    /// the left, up and right arrows.
    /// </summary>
    private foodData[] dataArr = new foodData[3];

    [SerializeField] private Sprite vomitSprite;
    [SerializeField] private Sprite previousSprite;

    // new sprites
    private Sprite newSpriteA;
    private Sprite newSpriteB;
    private Sprite newSpriteC;

    // sprite counts
    private int spriteCountA;
    private int spriteCountB;
    private int spriteCountC;


    // checks if user input is being taken, once some press they cant press
    private bool canTakeInput;

    // cat sprite randomise
    private int catSpriteIndex = -1;

    // junk count
    private int junkCount;


    // cat sprites
    [SerializeField] private Sprite[] catSprites;
    // video player
    [SerializeField] private VideoPlayer boom_video;

    // video screen
    [SerializeField] private GameObject video_screen;

    // muscle sprite

    [SerializeField] private Sprite muscleCat;

    //screen shake
    [SerializeField] private Screen_shake screen_Shake;


    // nomomon
    [Header("nom nom")]
    [SerializeField] private GameObject nomnom1;
    [SerializeField] private GameObject nomnom2;
    [SerializeField] private GameObject frames;


     [SerializeField] private SpriteRenderer spriteRendererCat;
     private Sprite newSpriteCat;

    private float score;
    private GameObject Singleton;


    // sounds
    [Header("sounds")]
    [SerializeField] private AudioSource catEatingSound;
    [SerializeField] private AudioSource catInflatingSound;
    [SerializeField] private AudioSource catPukeSound;

    /// <summary>
    /// The incrementCatSprite call moves the stage index from -1 to 0, so the first cat sprite
    /// shows.
    /// </summary>
    public void start_game()
    {
        
        Singleton = GameObject.Find("singletonInstance");
        if(Singleton != null) {
            Debug.Log(Singleton.GetComponent<singleton_script>().getScore());
        }

        // random sprite number
        RandomiseFood();

        //rescale cat scale
        incrementCatSprite();


        // start timer
        GetComponent<game_2_timer>().startTimer();

        // start taking input
        canTakeInput = true;

        StartCoroutine(animateIn());
    }

    /// <summary>
    /// changes cat sprites
    /// </summary>
    void incrementCatSprite() 
    {
        // Stage index, which advances by one for every three junk foods. Stage 4 pops the cat
        // after 12 junk foods in total.
        catSpriteIndex +=1;

        catInflatingSound.Play();

        // Ends the level through next_level. The sprite step below still runs if catSprites has
        // more than four entries.
        if( catSpriteIndex == 4) {
            // pop it

            frames.SetActive(false);

            // desactivate slider
            GetComponent<game_2_timer>().timeSlider.gameObject.SetActive(false);


            video_screen.SetActive(true);
            boom_video.Play();

            StartCoroutine("next_level");


        } 


        // index check
        if(catSpriteIndex < catSprites.Length) {
            // junkCount restarts only when a sprite exists for this stage.
            spriteRendererCat.sprite = catSprites[catSpriteIndex];
            Debug.Log("rendered index: "+catSpriteIndex.ToString());

            // reset junk count
            junkCount = 0;

        } 
    }


    /// <summary>
    /// Waits 3 seconds before adding the score and loading Mini_game_3. The float score is
    /// truncated, so 27.5 adds 27.
    /// </summary>
    IEnumerator next_level()
    {


        yield return new WaitForSeconds(3);

         // update score 
        if(Singleton != null) {
            Singleton.GetComponent<singleton_script>().IncreaseScore((int) score);
        }

        SceneManager.LoadScene("Mini_game_3");
    }


    /// <summary>
    /// randomise and change food
    /// </summary>
    void RandomiseFood()
    {

        // Plays the chewing frames at the start of every round.
        StartCoroutine("startOmnomnom");

        // screen shake
        if(catSpriteIndex == 3) {
            // Stage 3 is the last stage before the pop, and every round at that stage shakes the
            // screen.
            screen_Shake.TriggerShake(0.1f);

        }


        // pick a 1 sprite from the list
        spriteCountA = Random.Range(0, foodSpriteArray.Count);


        // Each pick is removed before the next one, so the three foods are different entries. The
        // list must hold at least three.
        dataArr[0] = foodSpriteArray[spriteCountA];

        // remove selected sprite form and sprite count from list
        foodSpriteArray.RemoveAt(spriteCountA);

        
        newSpriteA = dataArr[0].foodSprite;
        spriteRendererA.sprite = newSpriteA;





        // pick a 1 sprite from the list
        spriteCountB = Random.Range(0, foodSpriteArray.Count);

        dataArr[1] = foodSpriteArray[spriteCountB];

        foodSpriteArray.RemoveAt(spriteCountB);

        newSpriteB = dataArr[1].foodSprite;
        spriteRendererB.sprite = newSpriteB;





        // pick a 1 sprite from the list
        spriteCountC = Random.Range(0, foodSpriteArray.Count);

        dataArr[2] = foodSpriteArray[spriteCountC];

        foodSpriteArray.RemoveAt(spriteCountC);

        newSpriteC = dataArr[2].foodSprite;
        spriteRendererC.sprite = newSpriteC;


        // Puts the three picks back, so the pool keeps its size for later rounds. Only their
        // position in the list changes.
        foreach (foodData item in dataArr) {
            foodSpriteArray.Add(item);
            Debug.Log(item.foodValue);

        }



        // get ready to take input, unless the cat is puking: changeSpriteTo allows it again
        canTakeInput = spriteRendererCat.sprite != vomitSprite;
    }


    void Update() {
        

        // left press
        if(Input.GetKeyDown(KeyCode.LeftArrow) && canTakeInput == true) {

            // dont take input till current one ends
            canTakeInput = false;

            // play eating sound
            catEatingSound.Play();


            // get stat from key and add it up
            float healthGain = dataArr[0].foodValue;
            // Every food adds its value to the score, including food that makes the cat puke.
            score += healthGain;


            // value check
            if(healthGain == 15) {
                // puke
                catPukeSound.Play();
                // These are exact float comparisons, so foodValue has to be exactly 15 or 10 in
                // the inspector.
                StartCoroutine("changeSpriteTo", vomitSprite);
            } else if(healthGain == 10) {
                // junk food eaten
                junkCount += 1;

                // Testing with == 3 works because incrementCatSprite resets junkCount when it
                // shows the next stage.
                if(junkCount == 3) {
                    incrementCatSprite();
                } 

            } 


            // start next round
            RandomiseFood();
        } 



        // middle press
        else if(Input.GetKeyDown(KeyCode.UpArrow) && canTakeInput == true) {

             // dont take input till current one ends
            canTakeInput = false;

             // play eating sound
            catEatingSound.Play();

            // get stat from key and add it up

            float healthGain = dataArr[1].foodValue;
            // Same scoring and checks as the left key, using the middle food.
            score += healthGain;


            // value check
            if(healthGain == 15) {
                // puke
                catPukeSound.Play();
                StartCoroutine("changeSpriteTo", vomitSprite);
            } else if(healthGain == 10) {
                // junk food eaten
                junkCount += 1;

                if(junkCount == 3) {
                    incrementCatSprite();
                } 

            } 


            // start next round
            RandomiseFood();
        } 





        // right press
        else if(Input.GetKeyDown(KeyCode.RightArrow) && canTakeInput == true) {
            
            // dont take input till current one ends
            canTakeInput = false;


             // play eating sound
            catEatingSound.Play();

            // get stat from key and add it up
            float healthGain = dataArr[2].foodValue;
            // Same scoring and checks as the left key, using the right food.
            score += healthGain;


            // value check
            if(healthGain == 15) {
                // puke
                catPukeSound.Play();
                StartCoroutine("changeSpriteTo", vomitSprite);
            } else if(healthGain == 10) {
                // junk food eaten
                junkCount += 1;

                if(junkCount == 3) {
                    incrementCatSprite();
                } 

            } 


            // start next round
            RandomiseFood();
        } 


    }

    /// <summary>
    /// Reached from game_2_timer when time runs out. It shows the muscle cat and leaves through
    /// next_level's 3 second delay.
    /// </summary>
    public void timerFinished()
    {
        spriteRendererCat.sprite = muscleCat;

        // desactivate slider
        GetComponent<game_2_timer>().timeSlider.gameObject.SetActive(false);

        StartCoroutine("next_level");

        // State 1 on the LevelFinish animator plays the end banner while the food animates out.
        GameObject.FindWithTag("LevelFinish").GetComponent<Animator>().SetInteger("state", 1);

        StartCoroutine( animateOut());

    }

    /// <summary>
    /// Shakes the screen and shows the given sprite for one second. It then restores the sprite
    /// that was showing before, unless another has been shown meanwhile, and allows input again.
    /// </summary>
    IEnumerator changeSpriteTo(Sprite spr) 
    {
        screen_Shake.TriggerShake(0.05f);
        previousSprite = spriteRendererCat.sprite;
        spriteRendererCat.sprite = spr;

        yield return new WaitForSeconds(1); 
    
        if(spriteRendererCat.sprite == spr) {
            spriteRendererCat.sprite = previousSprite;
        }
        canTakeInput = true;
        
    }


    /// <summary>
    /// Shows the two chewing frames 0.2 seconds apart, then hides both 0.2 seconds later.
    /// </summary>
    IEnumerator startOmnomnom()
    {

        nomnom1.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        nomnom2.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        nomnom1.SetActive(false);
        nomnom2.SetActive(false);


    }
    
}
