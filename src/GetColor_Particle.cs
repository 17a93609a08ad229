/*
 * At start, sets the particle system's start colour from the root BeamParam and multiplies its
 * start size by that Scale.
 */
using UnityEngine;

public class GetColor_Particle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystem pp = gameObject.GetComponent<ParticleSystem>();
		pp.startColor = transform.root.gameObject.GetComponent<BeamParam>().BeamColor;
		pp.startSize *= transform.root.gameObject.GetComponent<BeamParam>().Scale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
