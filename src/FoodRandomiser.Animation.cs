using System.Collections;
using UnityEngine;

public partial class FoodRandomiser : MonoBehaviour
{
    /// <summary>
    /// Shared with HealthManager, which copies it onto the slider.
    /// </summary>
    public float catHealth = 100;

    IEnumerator animateIn()
    {
        return showFoods(true);
    }

    IEnumerator animateOut()
    {
        return showFoods(false);
    }

    /// <summary>
    /// Shows or hides the three foods one after another, 0.2 seconds apart.
    /// </summary>
    IEnumerator showFoods(bool shown)
    {

        spriteRendererA.enabled = shown;

        yield return new WaitForSeconds(0.2f);

        spriteRendererB.enabled = shown;

        yield return new WaitForSeconds(0.2f);

        spriteRendererC.enabled = shown;
    }
}
