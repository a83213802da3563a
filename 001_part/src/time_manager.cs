using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class time_manager : MonoBehaviour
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
}
