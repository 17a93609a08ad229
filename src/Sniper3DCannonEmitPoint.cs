/*
 * Moves the BulletShell transform onto this object's position at start and whenever
 * SetCannonEmitPoint is called, and draws a red editor sphere here.
 */
using UnityEngine;

public class Sniper3DCannonEmitPoint : MonoBehaviour {

	public Transform BulletShell;
	
	public float GizmoSize = 0.1f;
	// Use this for initialization
	void Start () {
		BulletShell.position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetCannonEmitPoint(){
		BulletShell.position = transform.position;
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, GizmoSize);
	}
}
