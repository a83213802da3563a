using UnityEngine;

public partial class singleton_script : MonoBehaviour
{
    [HideInInspector]
    public int xp_score;

    /// <summary>
    /// Access point for the score that persists between scenes.
    /// </summary>
    public static singleton_script instance
    {
        get { return _instance; }
    }


    public void IncreaseScore(int amount)
    {
        // No cap, so very long sessions could overflow int.
        xp_score += amount;
        Debug.Log("Score: " + xp_score);
    }

    public int getScore()
    {
        return xp_score;
    }
}
