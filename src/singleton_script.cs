using UnityEngine;

public class singleton_script : MonoBehaviour
{
    [HideInInspector]
    public int xp_score;

    private static singleton_script _instance;

    /// <summary>
    /// Access point for the score that persists between scenes.
    /// </summary>
    public static singleton_script instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        // keep this object, and its score, when the next scene loads
        _instance = this;
        DontDestroyOnLoad(gameObject);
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
