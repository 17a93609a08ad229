/*
 * Defines no behaviour; its Start and Update are empty.
 */
using UnityEngine;

public class DummyMuzzle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
