/*
 * On its first collision a pooled bullet spawns a pooled impact effect at the contact point,
 * damages a Player or any HealthController it hit, then returns itself to PoolingSystem. Fired
 * schedules the same release after timeOut seconds.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

	public float damage = 1f;
	public float timeOut = 3f;
	public bool isFiredByPlayed;
	public GameObject explosionParticle;
	public GameObject explosionParticle_Water;
	private AudioSource _Audio;

	// Use this for initialization
	void Awake () {
		_Audio = GetComponent<AudioSource>();
	}
	void Start () {
	
	}

	void OnEnable() {
	}
	
	private void Fired () {
		Invoke("KillObject",timeOut);
	}
	
	void OnCollisionEnter(Collision target)	{
		ContactPoint contact = target.contacts[0];
		// Turns the effect's up axis along the surface normal, so a splash or burst points out of
		// the surface.
		Quaternion rot = Quaternion.FromToRotation(Vector3.up,  contact.normal);

		
	
		if((target.collider.name.Equals("Water00")) && (explosionParticle_Water!=null))
		{
			// Water hits use the water effect only when one is assigned; everything else falls
			// back to explosionParticle. Awake is sent by hand so a reused pooled effect restarts.
			PoolingSystem.Instance.InstantiateAPS(explosionParticle_Water.name, contact.point, rot).SendMessage("Awake");
		}
		else
		{
			PoolingSystem.Instance.InstantiateAPS(explosionParticle.name, contact.point, rot).SendMessage("Awake");
		}

		if(target.gameObject.CompareTag("Player")) {
			target.gameObject.GetComponent<PlayerScript>().DamageHealth(damage,0);
		}
		else {
			HealthController targetHealth = target.gameObject.GetComponent<HealthController>();
			if(targetHealth != null) {
				targetHealth.DamageHealth(damage);
			}
		}
		KillObject();
	}
	
	void KillObject()
	{
		// Stop ParticleEmitter
		ParticleEmitter ObjectParticleEmitter = gameObject.GetComponentInChildren<ParticleEmitter>();
		if(ObjectParticleEmitter != null)
		{
			ObjectParticleEmitter.emit = false;
		}
	
		// Wait End Of Particle (When Life Time Epsire)
		ParticleAnimator ObjectParticleAnimation = gameObject.GetComponentInChildren<ParticleAnimator>();
		if(ObjectParticleAnimation != null)
		{
			ObjectParticleAnimation.autodestruct = true;
		}
		// Cancels the pending timeout so a bullet released by collision is not released a second
		// time.
		CancelInvoke("KillObject");
		PoolingSystem.DestroyAPS(gameObject);
	}
}
