/*
 * At start, tints the sprite and the light with the root BeamParam colour and scales the light
 * range, so a range of 2 at Scale 3 becomes 6.
 */
using UnityEngine;

public class GetColor_Flash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		BeamParam bp=transform.root.gameObject.GetComponent<BeamParam>();
		gameObject.GetComponent<SpriteRenderer>().color = bp.BeamColor;
		Light pl = gameObject.GetComponent<Light>();
		pl.color = bp.BeamColor;
		pl.range *=bp.Scale;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
