/*
 * Blinks the attached Light on or off every 0.1 seconds while the object is active, playing
 * LightSound at the world origin each time it turns on; explode spawns explosion_Prefab here and
 * plays ExplosionSound.
 */
using UnityEngine;
using System.Collections;

public class StickyBulletLight : MonoBehaviour {

	public GameObject explosion_Prefab;
	public AudioClip LightSound;
	public AudioClip ExplosionSound;

	private Light _bullet_light;
	// Use this for initialization
	void Start () {
		_bullet_light = gameObject.GetComponent<Light>();
		StartCoroutine(LightOnOff());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator LightOnOff()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
			if(_bullet_light.enabled)
			{
				_bullet_light.enabled = false;
			}
			else
			{
				_bullet_light.enabled = true;
				AudioSource.PlayClipAtPoint(LightSound,Vector3.zero);
			}
		
		}

	}

	public void explode() {

		Instantiate(explosion_Prefab, transform.position, Quaternion.identity);
		AudioSource.PlayClipAtPoint(ExplosionSound,Vector3.zero);
	}
}
