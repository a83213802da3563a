using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

/// <summary>
/// intro logic: pick a dialogue, play the pan cut scene, then start the first mini game
/// </summary>
public partial class game_manager : MonoBehaviour
{
    // dialog
    [Header("dialog")]
    [SerializeField] private GameObject heavenDialogue;
    [SerializeField] private GameObject hellDialogue;

    // play cut scene
    [SerializeField] private PlayableDirector panSequence;
    private int keyPressed;

    private bool sequenceEnded;


    /// <summary>
    /// Up or W does nothing until the cut scene has reported its end through sequenceEnd. Only then
    /// does it load Mini_game_1.
    /// </summary>
    private void Update() {

        if ((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) ) {
            if(sequenceEnded == true) {
                SceneManager.LoadScene("Mini_game_1");
            }
        } 


        if (Input.GetKeyDown(KeyCode.RightArrow)) {
            heavenDialogue.SetActive(true);
            hellDialogue.SetActive(false);
            keyPressed++;

        } else if ( Input.GetKeyDown(KeyCode.LeftArrow)) {

            heavenDialogue.SetActive(false);
            hellDialogue.SetActive(true);
            keyPressed++;
        }

        // The pan is triggered once two arrow presses have been counted, in any mix of left and
        // right. The count then moves on, so the pan starts only once.
        if(keyPressed == 2) {
            StartCoroutine("pan");
            keyPressed++;
        }
    }


    /// <summary>
    /// The pan sequence plays 3 seconds after this coroutine starts.
    /// </summary>
    private IEnumerator pan()
    {
        yield return new WaitForSeconds(3);
        panSequence.Play();
    }

    /// <summary>
    /// This is the only place that sets sequenceEnded, so loading Mini_game_1 depends on it being
    /// called.
    /// </summary>
    public void sequenceEnd()
    {
        sequenceEnded = true;
        StartCoroutine(sequence());
    }


}
