/*
 * Reveals parts of the final scene when called: each public method activates its objects, then
 * plays an Animation or enables a SpriteRenderer on an object found by tag.
 */
using UnityEngine;

public class final_scene_manager : MonoBehaviour
{


    [SerializeField] private GameObject blueball;
    [SerializeField] private GameObject redball;
    [SerializeField] private GameObject godCat;
    [SerializeField] private GameObject pawLeft;
    [SerializeField] private GameObject pawRight;

    void Start()
    {

    }

    void Update()
    {

    }


    public void activateGodCat()
    {
        godCat.SetActive(true);
        // The tagged object must be active when this runs, because FindWithTag only finds active
        // objects.
        GameObject.FindWithTag("Final").GetComponent<Animation>().Play();
    }

    public void activateBalls()
    { 
        blueball.SetActive(true);
        redball.SetActive(true);
        GameObject.FindWithTag("Balls").GetComponent<Animation>().Play();
    }

    public void showPaws()
    {
        pawLeft.SetActive(true);
        pawRight.SetActive(true);
        GameObject.FindWithTag("Paws").GetComponent<SpriteRenderer>().enabled = true;
    }
}
