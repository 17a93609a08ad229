/*
 * Plays random player voice lines through the object's AudioSource: a mission-start line only on
 * levels above 3, an enemies-alerted line about half the time, and a marking-target line when both
 * the source and the chosen clip exist.
 */
using UnityEngine;

public class PlayerSoundsManager : MonoBehaviour {

	AudioSource PlayerAudioSource;
	public AudioClip[] MissionStartDialogues;
	public AudioClip[] EnemiesAlertedDialogues;
	public AudioClip[] MarkingTargets;




	// Use this for initialization
	void Start () {
		PlayerAudioSource = GetComponent <AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayMissionStartDialogue ()
	{
		if (Constants.Selected_Level > 3) {
			// The int overload of Random.Range excludes the maximum, so the index can pick any
			// clip; the array needs at least one clip.
			int MissionStartDialogueIndex = Random.Range (0, MissionStartDialogues.Length);
			PlayerAudioSource.PlayOneShot (MissionStartDialogues [MissionStartDialogueIndex]);
		}
	}

	public void PlayEnemyAlertedDialogue ()
	{
		// Yields 0 or 1, so the line plays on roughly half of the calls.
		int shouldPlayEnemyAlertedDialogue = Random.Range (0, 2);
		if (shouldPlayEnemyAlertedDialogue == 1) {
			int EnemiesAlertedDialogue = Random.Range (0, EnemiesAlertedDialogues.Length);
			PlayerAudioSource.PlayOneShot (EnemiesAlertedDialogues [EnemiesAlertedDialogue]);
		}
	}

	public void PlayMarkingTargetDialogue ()
	{
		int MarkingTargetIndex = Random.Range (0, MarkingTargets.Length);
		if (PlayerAudioSource && MarkingTargets[MarkingTargetIndex]) {
            PlayerAudioSource.PlayOneShot(MarkingTargets[MarkingTargetIndex]);
		}
	}
}
