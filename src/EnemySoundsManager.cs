/*
 * Plays randomly chosen clips from per-category arrays through this object's AudioSource. Two
 * loops, each started by name, play normal dialogue after random pauses until an alert flag is
 * set. PlayEnemyDialogueOnRandomIntervals starts the loop that watches this component's
 * EnemyAlerted. Start runs the boss loop when isBossMission1 is set, and that loop watches
 * Constants.EnemyAlerted instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySoundsManager : MonoBehaviour {

    [HideInInspector]
    public AudioSource EnemyAudioSource;
    public AudioClip[] EnemyNormalDialogueSounds;
    public AudioClip[] EnemyAlertSounds;
    public AudioClip[] EnemyDieSounds;
    public AudioClip[] EnemySearchSounds;
    public AudioClip[] EnemyTauntDialogues;
    public AudioClip FemaleEnemyDeathSOund;
    public bool isBossMission1;
    [HideInInspector]
    public bool EnemyAlerted;
    // Use this for initialization
    void Start()
    {
        EnemyAudioSource = GetComponent<AudioSource>();
       if(isBossMission1){
			StartCoroutine("BossDiualogueCoroutine");
       }
    }
    public void PlayEnemyDialogueOnRandomIntervals()
    {
        StartCoroutine("EnemyDialoguesCoroutine");
    }
    IEnumerator EnemyDialoguesCoroutine()
    {
        while (!EnemyAlerted)
        {
            // Pauses are 0 to 9 whole seconds, and a 0 still waits a frame. The flag is checked
            // only before each pause, so one more clip can play after alerting.
            yield return new WaitForSeconds(Random.Range(0, 10));
            PlayEnemyDialogueSound();
        }
    }
	IEnumerator BossDiualogueCoroutine()
	{
		// spatialBlend runs from 0 (2D) to 1 (3D), so 0.7 makes the boss voice mostly positional.
		EnemyAudioSource.spatialBlend = 0.7f;
		while (!Constants.EnemyAlerted)
		{
			yield return new WaitForSeconds(Random.Range(0, 10));
		PlayEnemyDialogueSound();
		}
	}
    public void PlayEnemyDialogueSound()
    {
        // Random.Range(0, Length) is always a valid index for a non-empty array; with an empty
        // array, index 0 is out of range and the lookup throws.
        int index = Random.Range(0, EnemyNormalDialogueSounds.Length);
        EnemyAudioSource.PlayOneShot(EnemyNormalDialogueSounds[index]);
    }
    public void PlayEnemyAlertSound()
    {
        int index = Random.Range(0, EnemyAlertSounds.Length);
        EnemyAudioSource.PlayOneShot(EnemyAlertSounds[index]);
    }

    public void PlayEnemyDieSound()
    {
        // When a female death clip is assigned, it always replaces the random die sounds.
        if (FemaleEnemyDeathSOund)
        {

            EnemyAudioSource.PlayOneShot(FemaleEnemyDeathSOund);
            return;
        }

        int index = Random.Range(0, EnemyDieSounds.Length);
        EnemyAudioSource.PlayOneShot(EnemyDieSounds[index]);
    }

    public void playEnemySearchSounds()
    {
        int index = Random.Range(0, EnemySearchSounds.Length);
        EnemyAudioSource.PlayOneShot(EnemySearchSounds[index]);
    }

    public void PlayEnemyTauntDialogueSound()
    {
        int index = Random.Range(0, EnemyTauntDialogues.Length);
        EnemyAudioSource.PlayOneShot(EnemyTauntDialogues[index]);
        
    }
}
