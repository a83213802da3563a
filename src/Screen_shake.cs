/*
 * Shakes a transform around the local position it had in OnEnable: TriggerShake sets a countdown,
 * and Update spends it on random offsets of up to 0.7 units before restoring the position.
 */
using UnityEngine;

public class Screen_shake : MonoBehaviour
{
    public Transform transform;

    private float shakeMagnitude = 0.7f;
    private float shakeDuration = 0f;
    private float dampingSpeed = 1f;

    private Vector3 initialPosition;

    void Awake()
    {
        // If nothing is assigned in the inspector, the transform that gets shaken is this object's
        // own.
        if (transform == null)
        {
            transform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        initialPosition = transform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            transform.localPosition = initialPosition + Random.insideUnitSphere * shakeMagnitude;

            shakeDuration -= Time.deltaTime * dampingSpeed;
        }
        else
        {
            shakeDuration = 0f;
            transform.localPosition = initialPosition;
        }
    }

    public void TriggerShake(float shakeStrength)
    {
        // The argument sets how long the shake lasts, not how large it is: 0.1 shakes for about
        // 0.1 seconds at damping speed 1.
        shakeDuration = shakeStrength;

    }
}
