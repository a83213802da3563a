using UnityEngine;

public partial class FoodRandomiser : MonoBehaviour
{
    /// <summary>
    /// Shared with HealthManager, which copies it onto the slider.
    /// </summary>
    public float catHealth = 100;

    [System.Serializable]
    public class foodData
    {
        public Sprite foodSprite;
        public float foodValue;
        /// <summary>
        /// Kept as a string naming which cat sprite to show for this food.
        /// </summary>
        public string catSpriteType;
    }



    public void start_game()
    {
        StartCoroutine(animateIn());
    }

    public void timerFinished()
    {
        // State 1 on the LevelFinish animator plays the end banner while the food animates out.
        GameObject.FindWithTag("LevelFinish").GetComponent<Animator>().SetInteger("state", 1);

        StartCoroutine( animateOut());

    }
}
