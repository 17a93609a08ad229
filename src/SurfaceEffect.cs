/*
 * Asset that holds the hit particle prefab, sound clips and decal prefabs that SurfaceManager
 * spawns for one kind of surface.
 */
using UnityEngine;

public class SurfaceEffect : ScriptableObject {

    public GameObject FX;
    public AudioClip[] SFX;
    public GameObject[] Decal;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
