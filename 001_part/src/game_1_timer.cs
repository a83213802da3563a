using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class game_1_timer : MonoBehaviour
{
    /// <summary>
    /// Seconds left in the round; set per scene in the Inspector.
    /// </summary>
    public float timeRemaining = 10f;
    public float enemyInterval = 0f;

    public void startTimer()
    {
        StartCoroutine(timerSeq());
    }
}
