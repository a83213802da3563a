using UnityEngine;

public class final_scene_manager : MonoBehaviour
{
    public void activateGodCat()
    {
        // Needs exactly one object tagged "Final" with an Animation component, or this throws.
        GameObject.FindWithTag("Final").GetComponent<Animation>().Play();
    }

    public void activateBalls()
    {
        GameObject.FindWithTag("Balls").GetComponent<Animation>().Play();
    }

    public void showPaws()
    {
        // Paws are shown by enabling the renderer, not by an animation.
        GameObject.FindWithTag("Paws").GetComponent<SpriteRenderer>().enabled = true;
    }
}
