/*
 * Loops the object's scale ping-pong between its current scale and scaleUpValue, one second each
 * way. When an AnimateTweenUsingPositionArray2 is attached, its InAnimation runs first and the
 * loop starts 1.5 seconds later, so the two tweens don't overlap at the start.
 */
using UnityEngine;

public class ScaleUpDown2 : MonoBehaviour {

    AnimateTweenUsingPositionArray2 _tweener;

    public float scaleUpValue = 1.3f;

	// Use this for initialization
	void Start () {

        _tweener = GetComponent<AnimateTweenUsingPositionArray2>();
        if (_tweener)
        {
            _tweener.InAnimation();
            Invoke("StartScale", 1.5f);
        }
        else
        {
            LeanTween.scale(gameObject, new Vector3(scaleUpValue, scaleUpValue, scaleUpValue), 1f).setLoopPingPong();
        }
	}

    void StartScale()
    {
        LeanTween.scale(gameObject, new Vector3(scaleUpValue, scaleUpValue, scaleUpValue), 1f).setLoopPingPong();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
