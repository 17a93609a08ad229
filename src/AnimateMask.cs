/*
 * Runs one looping LeanTween animation chosen in Start. With no ScalingObject it moves depthMask
 * to targetPosition, either ping-ponging or replaying from the start. With a ScalingObject it
 * pulses that object's X scale back and forth instead. The move's duration and start delay are
 * randomized once per instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimateMask : MonoBehaviour {

    public GameObject depthMask;
    public Vector3 targetPosition;
    public float shineAnimTime = 2;
    public GameObject ScalingObject;
    public float scaleX = 9;
    public float scaleTime = 3;
    float delayTime;
    public bool is_custom_time;
    public bool IsPingPong;
    // Use this for initialization
    void Start () {
        if (ScalingObject == null)
        {
            if (is_custom_time)
            {
                // Float Random.Range includes both ends, so a custom time of 2 gives a duration
                // from 2 to 4 seconds.
                shineAnimTime = Random.Range(shineAnimTime, shineAnimTime + 2);
            }
            else
            {
                // Integer overloads exclude the upper bound, so this gives 3 or 4 seconds, and the
                // delay below gives 4 to 7 whole seconds.
                shineAnimTime = Random.Range(3, 5);
            }
            delayTime = Random.Range (4, 8);

			if (IsPingPong) {
				// Ping-pong plays the move back to the start after each pass, while the clamp
				// branch jumps back and replays the forward move.
				LeanTween.moveLocal (depthMask, targetPosition, shineAnimTime).setLoopPingPong ().setEase (LeanTweenType.easeInOutExpo).setDelay (delayTime);
			} else {
				LeanTween.moveLocal (depthMask, targetPosition, shineAnimTime).setLoopClamp ().setEase (LeanTweenType.easeInOutExpo).setDelay (delayTime);
			}

        }
        else
        {

            LeanTween.scaleX(ScalingObject, scaleX, scaleTime).setLoopPingPong().setEase(LeanTweenType.easeInOutExpo).setDelay(1);
        }
    }
	
	// Update is called once per frame
	void Update () {
        StartCoroutine(randomizeValues());
	}

    IEnumerator randomizeValues()
    {
        yield return new WaitForSeconds(3);

        shineAnimTime = Random.Range(3, 6);
        delayTime = Random.Range(4, 8);
    }
}
