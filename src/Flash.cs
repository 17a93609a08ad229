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

		Vector3 vv = new Vector3(0,0,0);
		this.transform.localScale = vv;
		pl = this.gameObject.GetComponent<Light>();

	}
	
	// Update is called once per frame

	void Update () {
		float vv = Mathf.Lerp(0,MaxSize,Mathf.Min(t,1));
		// Lerp clamps, so this step has no effect until t passes 1, which takes four frames.
		vv = Mathf.Lerp(vv,MaxSize/2,Mathf.Min(t-1,1));
		vv = Mathf.Lerp(vv,0,NowAnm);

		t+=0.25f;
		Vector3 v = new Vector3(vv,vv,vv);
		this.transform.localScale = v;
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
