/*
 * Hides a list of objects and plays transition animations on request, and destroys this object at
 * once when it has no animations.
 */
using UnityEngine;

public class DestoryWithAnimation : MonoBehaviour
{
    public TransitionMove[] animations;
    public GameObject[] objectsToDisable;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void PlayAnimation()
    {
        // Destroy takes effect at the end of the frame, so the objects below are still disabled
        // after this call.
        if (animations.Length == 0)
        {
            DestoryOnAnimationComplete();
        }

        foreach (var item in objectsToDisable)
            item.SetActive(false);

        foreach (var item in animations)
        {
            item.playForward();
        }
    }

    public void DestoryOnAnimationComplete()
    {
        Destroy(gameObject);
    }
}
