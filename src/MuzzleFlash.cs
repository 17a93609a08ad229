/*
 * Each frame dims the attached Light by Speed per second and snaps it to zero once intensity falls
 * below 0.05.
 */
using UnityEngine;

public class MuzzleFlash : MonoBehaviour {

	private Light lightComp;
	public float Speed = 1f;

	void Start () {
		lightComp = GetComponent<Light>();	
	}
	
	// Update is called once per frame
	void Update () {
		if (lightComp != null) {
			if(lightComp.intensity > 0){
				lightComp.intensity -= (Speed * Time.deltaTime);
			}
			if(lightComp.intensity < 0.05){
				lightComp.intensity = 0;
			}
		}
	}
}
