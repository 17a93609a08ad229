/*
 * Has no behaviour: Start and Update are both empty.
 */
using UnityEngine;

public class BulletHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
