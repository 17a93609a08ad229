/*
 * Small helpers shared by the scripts: sounds and music that follow the player's options, pausing
 * (timeScale 0 and isPausedVar), a yield that holds a coroutine loop while the game is paused, the
 * player object, random numbers and logging.
 */
using System.Collections;
using UnityEngine;

public static class Methods {

	public static bool isPausedVar = false;

	public static bool isSoundEnabled {
		get { return PreferenceManager.getSoundStatus(); }
		set { PreferenceManager.setSoundStatus(value); }
	}

	public static bool isMusicEnabled {
		get { return PreferenceManager.getMusicStatus(); }
		set { PreferenceManager.setMusicStatus(value); }
	}

	public static void playSound(AudioSource source) {
		if (source != null && isSoundEnabled)
			source.Play();
	}

	public static void playMusic(AudioSource source) {
		if (source != null && isMusicEnabled)
			source.Play();
	}

	public static void stopMusic(AudioSource source) {
		if (source != null)
			source.Stop();
	}

	public static void pauseGame() {
		Time.timeScale = 0f;
		isPausedVar = true;
	}

	public static void resumeGame() {
		Time.timeScale = 1f;
		isPausedVar = false;
	}

	// Yielded once a loop turn: the next frame, or, while paused, the frame after the game resumes.
	public static Coroutine _sync(MonoBehaviour caller) {
		return isPausedVar ? caller.StartCoroutine(WhilePaused()) : null;
	}

	static IEnumerator WhilePaused() {
		while (isPausedVar)
			yield return null;
	}

	public static GameObject getPlayer() { return GameObject.FindWithTag("Player"); }

	public static int getRandomNumber(int min, int max) { return Random.Range(min, max); }

	public static void LogString(string message) { Debug.Log(message); }
}
