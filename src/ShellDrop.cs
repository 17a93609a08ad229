/*
 * Plays a random landing clip and spawns a short-lived hit effect whenever the object collides,
 * with the clip's pitch following the game's time scale.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour {
	private AudioSource audiosource;

	public GameObject ParticleHit;

	public AudioClip[] Sounds;

	// Use this for initialization
	void Start ()
	{
		if(GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource = GetComponent<AudioSource> ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(audiosource != null  && Sounds != null && Sounds.Length > 0)
		{
			// Pitch tracks Time.timeScale so slow motion lowers it, but it never drops below 0.5;
			// a timeScale of 0.2 still plays at 0.5.
			audiosource.pitch = Time.timeScale;
			if(audiosource.pitch < 0.5f)
			{
				audiosource.pitch = 0.5f;		
			}
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if(audiosource != null  && Sounds != null && Sounds.Length > 0)
		{
			audiosource.PlayOneShot(Sounds[UnityEngine.Random.Range (0,Sounds.Length)]);
		}
		if(ParticleHit)
		{
			GameObject hitParticle = Instantiate (ParticleHit, transform.position, transform.rotation) as GameObject;
			Destroy (hitParticle, 3);
		}
	}
}
