/*
 * Starts the game and, on finish, sets the transition screen's animator state to 1, then loads
 * Mini_game_2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public partial class game_1_game_manager : MonoBehaviour
{
    public void start_game()
    {

        StartCoroutine(StartGame());
    }

    IEnumerator onFinished()
    {

        yield return new WaitForSeconds(0.3f);

        GameObject.FindWithTag("TransitionScreen")
            .GetComponent<Animator>().SetInteger("state", 1);

        // Lets the transition play before the scene changes.
        yield return new WaitForSeconds(1.6f);

        SceneManager.LoadScene("Mini_game_2");
    }

}
