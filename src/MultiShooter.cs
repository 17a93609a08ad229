/*
 * Spawns a Shot1 beam at this transform, copies this object's BeamParam into it and aims its
 * BeamLine at target or at nothing. While shoot is set, Update fires once every frame.
 */
using UnityEngine;

public class MultiShooter : MonoBehaviour {
	public GameObject Shot1;
	public GameObject Shot2;
	public GameObject Wave;
	public bool DontUseTarget;
	public Transform target;
	public GameObject HitEffect;
	public bool shoot;
	private GameObject NowShot;
	public BeamParam bp;
	void Start () {

		NowShot = null;
		if(target==null && !DontUseTarget){

		}

	}
	
	// Update is called once per frame
	void Update () {

		if(shoot){
			ShootEffect();

		}
	}
	public void ShootEffect(){
		
		GameObject shot=(GameObject)Instantiate(Shot1,transform.position,transform.rotation);
		shot.GetComponent<BeamParam>().SetBeamParam(this.GetComponent<BeamParam>());
		// Cached so that Impact can pass these settings on to hit effects; until a shot fires, it
		// keeps whatever value it was set to before.
		bp = this.GetComponent<BeamParam>();
		if(!DontUseTarget){
			shot.GetComponentInChildren<BeamLine>().targetTrans=target;
		}
		else
		{
			shot.GetComponentInChildren<BeamLine>().targetTrans=null;
		}
	}
	void Impact(Vector3 pos){
		if(HitEffect == null){
			return;
		}
		GameObject g = (GameObject)Instantiate(HitEffect,pos,transform.rotation);
		if(bp){
			g.GetComponent<BeamParam>().SetBeamParam(bp);
		}
	}
}
