/*
 * Shakes a transform around the local position it had when enabled, for as long as shake stays
 * positive, and then snaps it back. Other code starts a shake by setting shake to a duration.
 */
using UnityEngine;


public class CameraShake : MonoBehaviour
{
    public Transform camTransform;
    public float shake;

    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void FixedUpdate()
    {
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount * Time.timeScale;
            // FixedUpdate's deltaTime is the fixed step, so with decreaseFactor 1 a shake of 0.5
            // lasts about half a second.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
