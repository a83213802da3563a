using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public partial class game_1_game_manager : MonoBehaviour
{
    public int score = 0;
    public float increaseCountAndSpeedAfter = 0f;

    public int increaseEnemyCountBy = 0;
    public float increaseEnemySpeedBy = 0f;

    public int maxEnemyOnScreen = 0;

    public bool gameStarted = false;

    public void start_game()
    {

        StartCoroutine(StartGame());
    }

    public void onEnemyDeath()
    {
        // Local score counts catches one by one, while the shared score gets 2 points per catch.
        score++;
        singleton_script.instance.IncreaseScore(2);
        
    }

    public void levelFinished()
    {
        // Cleared before the transition so nothing counts as in play while the scene fades out.
        gameStarted = false;

        StartCoroutine(onFinished());
    }

    IEnumerator onFinished()
    {

        yield return new WaitForSeconds(0.3f);

        // Animator state 1 starts the fade; the 1.6 second wait below lets it finish before
        // loading.
        GameObject.FindWithTag("TransitionScreen")
            .GetComponent<Animator>().SetInteger("state", 1);

        yield return new WaitForSeconds(1.6f);

        // Loads by build index, so reordering the build scene list changes where this goes.
        SceneManager.LoadScene(6);
    }

}
