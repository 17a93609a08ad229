/*
 * Pulses the object's x and y scale linearly between 1 - limit and 1 + limit, turning around at
 * each bound, and resets it to unit scale when disabled.
 */
using UnityEngine;

public class ScaleAnimation : MonoBehaviour {

	private float sc;
	
	private float offset = -1.0f;

    public float intensity = 1f;
    public float limit = 1f;

	// Use this for initialization
	void Start ()
	{
        sc = transform.localScale.x;
	}

    void Update()
    {
        // It starts by shrinking from the initial x scale. With intensity 1 and limit 1, a sweep
        // from 2 down to 0 takes two seconds.
        sc = sc + offset * intensity * Time.deltaTime;

        if (sc > 1f + limit)
        {
            sc = 1f + limit;
            offset = -1.0f;
        }
        else if (sc < 1f - limit)
        {
            sc = 1f - limit;
            offset = 1.0f;
        }

        transform.localScale = new Vector3(sc, sc, 1f);
    }

    void OnDisable()
    {
        transform.localScale = new Vector3(1, 1, 1);
    }
}
