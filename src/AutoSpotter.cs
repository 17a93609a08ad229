/*
 * Reveals every SpottedIndicator found at startup: SpotEnemies sets EnemiesSpotted, plays the
 * target-spotted sound, enables each indicator in turn with a wait between them, then starts the
 * player's marking-target dialogue.
 */
using UnityEngine;
using System.Collections;

public class AutoSpotter : MonoBehaviour {

	float DelayInEachEnemySpotting;
	SpottedIndicator[] Enemies;
	[HideInInspector]
	public bool EnemiesSpotted;

	// Use this for initialization
	IEnumerator Start () 
	{
		// Captured once at Start, so indicators created later are never spotted.
		Enemies = FindObjectsOfType<SpottedIndicator> ();
		while (!Constants.BeginPressed) {
			yield return new WaitForEndOfFrame ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SpotEnemies ()
	{
		StartCoroutine ("SpotEnemiesCoroutine");
	}

	IEnumerator SpotEnemiesCoroutine ()
	{
		EnemiesSpotted = true;



		if (SoundManager.GetInstance())
			SoundManager.GetInstance().Play(SoundManager.Sound.TargetSpotted);
		
		yield return new WaitForSeconds (DelayInEachEnemySpotting);

		foreach (SpottedIndicator SI in Enemies) {
			SI.EnableIndicator ();
			yield return new WaitForSeconds (DelayInEachEnemySpotting);
		}


		GameManager.Instance.fpsController.GetComponent <PlayerSoundsManager>().PlayMarkingTargetDialogue();
	}
}
