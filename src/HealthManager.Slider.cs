/*
 * Copies the cat health from the GameManager-tagged FoodRandomiser onto the FoodManager-tagged
 * slider.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class HealthManager : MonoBehaviour
{
    //health within other script

    public void ChangeCatHealth()
    {
        // Reads the current value on every call.
        float health = GameObject.FindWithTag("GameManager").GetComponent<FoodRandomiser>().catHealth;

        GameObject.FindWithTag("FoodManager").GetComponent<Slider>().value = health;
    }
}
