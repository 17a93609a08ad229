/*
 * Spins the object about its local forward axis at a fixed 90 degrees per second.
 */
using UnityEngine;

public class RotateSprite : MonoBehaviour {

    float speed = 90; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.forward * speed * Time.deltaTime);
	}
}
