using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class game_2_timer : MonoBehaviour
{

    public float timeRemaining = 10f;
    public float enemyInterval = 0f;

    /// <summary>
    /// Slider that displays the remaining time.
    /// </summary>
    [SerializeField]
    public Slider timeSlider;

    public void startTimer()
    {
        StartCoroutine(timerSeq());
    }
}
