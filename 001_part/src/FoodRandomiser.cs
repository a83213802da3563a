using System.Collections;
using UnityEngine;

public partial class FoodRandomiser : MonoBehaviour
{
    /// <summary>
    /// Shared with HealthManager, which copies it onto the slider.
    /// </summary>
    public float catHealth = 100;

    /// <summary>
    /// Shows the three foods one after another, 0.2 seconds apart.
    /// </summary>
    IEnumerator animateIn()
    {

        spriteRendererA.enabled = true;

        yield return new WaitForSeconds(0.2f);

        spriteRendererB.enabled = true;

        yield return new WaitForSeconds(0.2f);

        spriteRendererC.enabled = true;
    }

    /// <summary>
    /// Hides the three foods one after another, 0.2 seconds apart.
    /// </summary>
    IEnumerator animateOut()
    {

        spriteRendererA.enabled = false;

        yield return new WaitForSeconds(0.2f);

        spriteRendererB.enabled = false;

        yield return new WaitForSeconds(0.2f);

        spriteRendererC.enabled = false;
    }
}
