/*
 * Each frame, turns this object toward the main camera around its vertical axis only, keeping its
 * own height, and skips frames with no main camera.
 */
using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Camera.main == null)
        {
            return;
        }
        transform.LookAt(new Vector3(Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
	}
}
