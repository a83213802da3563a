/*
 * Runs the ending: after timed waits, tells the EndManager-tagged final_scene_manager to show
 * paws, activate balls, then the god cat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class game_manager : MonoBehaviour
{
    IEnumerator sequence()
    {
        yield return new WaitForSeconds(4.1f);
        //cat is friends with the lion
        GameObject.FindWithTag("EndManager").GetComponent<final_scene_manager>().showPaws();

        yield return new WaitForSeconds(1f);

        // From the start, paws appear at 4.1 s, balls at 5.6 s and the god cat at 6.6 s.
        yield return new WaitForSeconds(0.5f);
        //slime lions
        GameObject.FindWithTag("EndManager").GetComponent<final_scene_manager>().activateBalls();

        yield return new WaitForSeconds(1f);

        //god cat
        GameObject.FindWithTag("EndManager").GetComponent<final_scene_manager>().activateGodCat();


    }
}
