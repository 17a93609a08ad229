/*
 * Grows the object and its optional light up to MaxSize, eases back toward half size, then fades
 * to zero, and destroys itself once the fade passes one.
 */
using UnityEngine;

public class Flash : MonoBehaviour {
	public float MaxSize=1;
	public float AnimationSpd = 0.1f;
	private float NowAnm;
	private float t;
	private Light pl;
	// Use this for initialization
	void Start () {

		this.transform.localScale = new Vector3(0,0,0);
		pl = this.gameObject.GetComponent<Light>();

	}
	
	// Update is called once per frame

	void Update () {
		float vv = Mathf.Lerp(0,MaxSize,Mathf.Min(t,1));
		// Lerp clamps, so this step has no effect until t passes 1, which takes four frames.
		vv = Mathf.Lerp(vv,MaxSize/2,Mathf.Min(t-1,1));
		vv = Mathf.Lerp(vv,0,NowAnm);

		t+=0.25f;
		this.transform.localScale = new Vector3(vv,vv,vv);
		if(pl != null)
		{
			pl.intensity = vv * 0.1f;
		}

		NowAnm+=AnimationSpd;
		if(NowAnm>1){
			Destroy (this.gameObject);
		}

	}
}
