/*
 * Plays an enemy death sound, then after a delay detaches bloodSpill, puts it at the body and
 * tweens it up from zero scale with LeanTween.
 */
using UnityEngine;
using System.Collections;

public class bloodSpillScript : MonoBehaviour {

	public GameObject bloodSpill;
	public bool is_indoor_enemy;
	public Transform TransForBlood;
	private bloodSpillScript spillScript;


	// Use this for initialization
	void Start () {

		// Keeps the spill invisible until SpillBlood scales it up.
		bloodSpill.transform.localScale=Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void spillBlood(Transform ObjectTrans,float time=0)
	{
	}

	public IEnumerator SpillBlood(Transform ObjectTrans,float time)
	{
		EnemySoundsManager mydude = GetComponent<EnemySoundsManager>();
		if(mydude)
		{
			mydude.EnemyAudioSource = GetComponent<AudioSource>();
			mydude.PlayEnemyDieSound();
		}

		yield return new WaitForSeconds(time);

		// Prefers the position of an EmptyScript found under ObjectTrans's parent and otherwise
		// uses ObjectTrans itself, so ObjectTrans must have a parent.
		EmptyScript temp_script = ObjectTrans.parent.GetComponentInChildren<EmptyScript>();

		Vector3 temp_Pos;

		if(temp_script)
		{
			temp_Pos = temp_script.transform.position;
		}
		else
		{
			temp_Pos = ObjectTrans.position;
		}

		if(bloodSpill)
		{
			bloodSpill.transform.parent=null;
			bloodSpill.transform.position=new Vector3(temp_Pos.x,temp_Pos.y,temp_Pos.z);
			bloodSpill.transform.eulerAngles=new Vector3(-90.0f,0,0);

			// Each axis gets its own random factor from 0.2 to 0.3, and the tween lasts a random 2
			// to 4 seconds.
			Vector3 scale = new Vector3(Random.Range(0.2f,0.3f),Random.Range(0.2f,0.3f),Random.Range(0.2f,0.3f));
			LeanTween.scale(bloodSpill,scale,Random.Range(2f,4f));
		}

		yield return null;
	}

	public void CalculateNearestTransAndSpillBlood(GameObject Model)
	{
		
		// Skips this object's transform, and only picks transforms less than 1000 units from
		// Constants.TransForBlood. If none qualify, ChosenTrans keeps the earlier TransForBlood
		// value.
		float LeastDistance = 1000;
		Transform ChosenTrans = TransForBlood;
		TransForBlood = Constants.TransForBlood;
		
		Transform[] AllTransforms = Model.GetComponentsInChildren<Transform>();
		
		foreach(Transform EachTransform in AllTransforms)
		{
			if(EachTransform!=transform && TransForBlood && Vector3.Distance(EachTransform.transform.position,TransForBlood.position) < LeastDistance)
			{
				ChosenTrans = EachTransform;
				LeastDistance = Vector3.Distance(EachTransform.transform.position,TransForBlood.position);
			}
		}
		
		spillBlood(ChosenTrans,2);
	}
}
