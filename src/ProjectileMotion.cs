/*
 * Something that flies and blows up: an explosive barrel, the machine-gun operator's grenade, a
 * bottle a character throws. Animate throws it out of the hand that holds it along an arc, rising
 * height metres, that lands on target after flightTime seconds, where it explodes. Explode (only
 * the first time) shows the explosion and removes the object; a barrel or a thrown object hurts
 * every living character within radius metres by damage (whoever a barrel kills, the player
 * killed, since the player sets barrels off).
 */
using System.Collections;
using UnityEngine;

public class ProjectileMotion : MonoBehaviour
{
	public Transform target;
	public float flightTime = 1f;
	public float height = 2f;
	public float radius = 5f;
	public int damage = 1000;
	public GameObject explosion;

	private bool thrown;
	private bool exploded;

	public void Animate ()
	{
		thrown = true;
		transform.parent = null;
		StartCoroutine (Fly ());
	}

	IEnumerator Fly ()
	{
		Vector3 from = transform.position;
		for (float t = 0f; t < flightTime; t += Time.deltaTime) {
			float k = t / flightTime;
			transform.position = Vector3.Lerp (from, target.position, k) + Vector3.up * (4f * height * k * (1f - k));
			yield return null;
		}
		transform.position = target.position;
		Explode ();
	}

	public void Explode ()
	{
		if (exploded)
			return;
		exploded = true;
		if (explosion)
			Instantiate (explosion, transform.position, Quaternion.identity);
		foreach (DamageManager character in FindObjectsOfType<DamageManager> ())
			if (character.hp > 0 && Vector3.Distance (character.transform.position, transform.position) <= radius)
				character.TakeDamage (damage, !thrown);
		Destroy (gameObject);
	}
}
