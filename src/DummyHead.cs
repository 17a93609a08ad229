/*
 * Empty component: Start and Update have no body, so it adds no behavior of its own.
 */
using UnityEngine;

public class DummyHead : MonoBehaviour {

	void Start () {
	}
	

	void Update () {
	}
}
