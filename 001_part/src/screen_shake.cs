using UnityEngine;


public class Screen_shake : MonoBehaviour
{
    /// <summary>
    /// Hides the inherited transform property with a field assigned in the Inspector.
    /// </summary>
    public Transform transform;

    public void TriggerShake(float shakeStrength) {
        
    }
}
