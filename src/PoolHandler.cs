/*
 * Keeps the rockets that cannons fire. getRocket hands out an idle (inactive) rocket from the pool,
 * or a new copy of rocketPrefab when all are flying, placed at the given position and active.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolHandler : MonoBehaviour
{
	public static PoolHandler Instance;

	public RocketScript rocketPrefab;

	private List<RocketScript> rockets = new List<RocketScript> ();

	void Awake ()
	{
		Instance = this;
	}

	public RocketScript getRocket (Vector3 position)
	{
		RocketScript rocket = rockets.Find (r => r && !r.gameObject.activeSelf);
		if (rocket == null) {
			rocket = ((GameObject)Instantiate (rocketPrefab.gameObject)).GetComponent<RocketScript> ();
			rockets.Add (rocket);
		}
		rocket.transform.position = position;
		rocket.gameObject.SetActive (true);
		return rocket;
	}
}
