/*
 * Walks a NavMeshAgent through the Point children of panicPathGO in order after
 * startPanicPathBehaviour is called. Each frame the coroutine checks the distance to the current
 * point. Within 3 units, it advances the index, moves the character's PanicPoint object onto the
 * next point and sets that as the agent's destination.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class UsePanicPath : MonoBehaviour {

	public GameObject panicPathGO;
	Point[] panicPath;
	GameObject panicGO;
	NavMeshAgent agent;
	int index;
	float distThreshold = 3.0f;

	// Use this for initialization
	void Start () {

		panicPath = panicPathGO.GetComponentsInChildren<Point> ();
		panicGO = GetComponent<CharacterBehaviour> ().PanicPoint.gameObject;
		agent = GetComponent<NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void startPanicPathBehaviour()
	{
		StartCoroutine ("panicPathBehaviour");	
	}

	IEnumerator panicPathBehaviour()
	{
		// index is never reset, so a second start resumes where the last run stopped. Point 0 is
		// only waited for; destinations are set from index 1 onward.
		while (index < panicPath.Length) {

			if (Vector3.Distance (transform.position, panicPath [index].transform.position) > distThreshold) {

				yield return new WaitForEndOfFrame ();
			
			} else {
			
				index++;

				if (index < panicPath.Length) {

					panicGO.transform.position = panicPath [index].transform.position;
					agent.SetDestination (panicGO.transform.position);

				}	

			}
		}			
	}
}
