/*
 * A pooled cannon shot (see Canon). onSpawn tells it whose shot it is and its damage; fire flies it
 * straight ahead at shootSpeed, startFollowShot homes it on a target and counts a hit once it is
 * within tolerance of it. The first collider in its path also ends the flight. A player's shot
 * damages the DamageManager it hits, an enemy's shot the player. Hit or not (after lifeTime
 * seconds), it goes back to its pool.
 */
using System.Collections;
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public float shootSpeed = 10f;
	public float lifeTime = 5f;

	private bool isPlayerBullet;
	private float damage;

	public void onSpawn (bool isPlayerBullet, float damage)
	{
		this.isPlayerBullet = isPlayerBullet;
		this.damage = damage;
		StopAllCoroutines ();
	}

	public void fire ()
	{
		StartCoroutine (Fly (null, 0f));
	}

	public void startFollowShot (GameObject target, float speed, float tolerance)
	{
		shootSpeed = speed;
		StartCoroutine (Fly (target, tolerance));
	}

	IEnumerator Fly (GameObject target, float tolerance)
	{
		for (float t = 0f; t < lifeTime; t += Time.deltaTime) {
			if (target) {
				if (Vector3.Distance (transform.position, target.transform.position) <= tolerance) {
					Hit (target);
					yield break;
				}
				transform.LookAt (target.transform);
			}
			float step = shootSpeed * Time.deltaTime;
			RaycastHit hit;
			if (Physics.Raycast (transform.position, transform.forward, out hit, step)) {
				Hit (hit.collider.gameObject);
				yield break;
			}
			transform.position += transform.forward * step;
			yield return null;
		}
		this.Recycle ();
	}

	void Hit (GameObject other)
	{
		if (isPlayerBullet) {
			DamageManager target = other.GetComponentInParent<DamageManager> ();
			if (target)
				target.TakeDamage ((int)damage, true);
		} else {
			PlayerScript player = other.GetComponentInParent<PlayerScript> ();
			if (player)
				player.DamageHealth (damage, 0);
		}
		this.Recycle ();
	}
}
