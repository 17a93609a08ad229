/*
 * Keeps a private health of 100 that DamageHealth lowers; at zero or below it sets the child
 * Animator's State to 41 and disables the SphereCollider.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {
	private Animator anim;

	private float Health =100f;

	// Use this for initialization
	void Start () {
		anim = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DamageHealth(float damage) {
		Health-=damage;
		Debug.Log(Health);
		if(Health<=0) {
			anim.SetInteger("State",(int)ANIMATIONSTATES.Infantry.DEATH);

			GetComponent<SphereCollider>().enabled=false;
			
		}
	}
}
