/*
 * Counts timeRemaining down each frame once startTimer is called, showing the fraction left on a
 * slider and the rounded seconds as text, and calls FoodRandomiser's timerFinished on reaching
 * zero. From 50 seconds after the start, a sound plays and the text flashes black and red every
 * half second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class game_2_timer : MonoBehaviour
{

    public float timeRemaining;

    public float enemyInterval;

    private bool timerIsRunning;


    [SerializeField] private FoodRandomiser game_manager;

    private float totalTime;

    /// <summary>
    /// This is public because FoodRandomiser hides the slider when its level ends.
    /// </summary>
    [SerializeField] public Slider timeSlider;
    [SerializeField] private TextMeshProUGUI timeText;


    // sounds 
    [Header("sounds")]
    [SerializeField] private AudioSource timer;

    private void Start()
    {

        // initialize time slider
        timeSlider.value = 0;

        // get total time
        totalTime = timeRemaining;
    }


    public void startTimer() {
         timerIsRunning = true;
         StartCoroutine("flashClock");
         StartCoroutine(timerSeq());
    }



    // runs once per frame while the timer runs
    IEnumerator timerSeq()
    {

        // check if time started
        while (timerIsRunning)
        {
            yield return null;

            // If the time is still running
            if (timeRemaining > 0)
            {
                timeRemaining -= Time.deltaTime;

                // For example, 20 seconds into a 40-second timer this gives 0.5, and the text
                // reads 20.
                timeSlider.value = timeRemaining/totalTime;
                timeText.text = Mathf.RoundToInt(timeRemaining).ToString();
            }
            else
            {
                // When the timer ends 
                Debug.Log("Time has run out!");
                // Zeroing the time and ending the loop makes timerFinished run only once.
                timeRemaining = 0;
                timerIsRunning = false;


                // end level
                game_manager.timerFinished();

            }
        }
    }

    IEnumerator flashClock()
    {
        yield return new WaitForSeconds(50);

        // play sound
        timer.Play();

        StartCoroutine("startFlashing");


    }


    IEnumerator startFlashing() 
    {
        yield return new WaitForSeconds(0.5f);

        timeText.color = Color.black;

        yield return new WaitForSeconds(0.5f);

        timeText.color = Color.red;

        // Restarting itself repeats the black and red cycle for as long as the object runs.
        StartCoroutine("startFlashing");

    }
}
