/*
 * A rocket from PoolHandler. fire flies it straight along its forward axis (the cannon aims it at
 * the player first); the first collider in its path ends the flight, and if that collider belongs
 * to the player the player loses the rocket's damage. A rocket that hits nothing within lifeTime
 * seconds goes back to the pool too (it is deactivated).
 */
using System.Collections;
using UnityEngine;

public class RocketScript : MonoBehaviour
{
	public float speed = 40f;
	public float lifeTime = 5f;

	public void fire (int damage)
	{
		StopAllCoroutines ();
		StartCoroutine (Fly (damage));
	}

	IEnumerator Fly (int damage)
	{
		for (float t = 0f; t < lifeTime; t += Time.deltaTime) {
			float step = speed * Time.deltaTime;
			RaycastHit hit;
			if (Physics.Raycast (transform.position, transform.forward, out hit, step)) {
				PlayerScript player = hit.collider.GetComponentInParent<PlayerScript> ();
				if (player)
					player.DamageHealth (damage);
				break;
			}
			transform.position += transform.forward * step;
			yield return null;
		}
		gameObject.SetActive (false);
	}
}
