/*
 * At start, copies colour, speed and length from the root BeamParam into this BeamLine, using half
 * the Scale as the start size.
 */
using UnityEngine;

public class GetColor_BeamLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
		BeamParam bp = transform.root.gameObject.GetComponent<BeamParam>();
		if(bp==null)
		{
			return;	
		}

		BeamLine bl=gameObject.GetComponent<BeamLine>();
		bl.BeamColor = bp.BeamColor;
		bl.StartSize = bp.Scale*0.5f;
		bl.AnimationSpd = bp.AnimationSpd;
		bl.MaxLength = bp.MaxLength;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
