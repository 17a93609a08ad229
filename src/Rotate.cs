/*
 * Spins the object about its local up axis at 50 degrees per second, stepped each physics update.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate ()
    {
        transform.localRotation *= Quaternion.AngleAxis(-50 * Time.deltaTime, Vector3.up);
	}
}
