using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class time_manager : MonoBehaviour
{

    public float timeRemaining = 10f;
    public float enemyInterval = 0f;

    [SerializeField]
    public Slider timeSlider;

    public void startTimer()
    {
        // Starts the countdown that drives timeSlider.
        StartCoroutine(timerSeq());
    }

    /// <summary>
    /// Counts timeRemaining down to 0, one frame at a time. The slider shows the fraction of the
    /// starting time that is left.
    /// </summary>
    IEnumerator timerSeq()
    {
        float totalTime = timeRemaining;

        while (timeRemaining > 0)
        {
            yield return null;

            timeRemaining -= Time.deltaTime;

            if (timeRemaining < 0)
            {
                timeRemaining = 0;
            }

            timeSlider.value = timeRemaining / totalTime;
        }
    }
}
