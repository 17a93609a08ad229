/*
 * The Play Games services' wrapper: achievements and the XP, kills and hunts leaderboards. There is
 * no Play Games here, so each call is written to the log as what would be sent.
 */
using UnityEngine;

public static class PlayServicesManager {

	public static void UnlockAchievement(string achievementId) {
		Debug.Log("PlayServices: unlock achievement " + achievementId);
	}

	public static void SubmitScoreXP(int xp) {
		Debug.Log("PlayServices: submit XP score " + xp);
	}

	public static void SubmitScoreKILLS(int kills) {
		Debug.Log("PlayServices: submit kills score " + kills);
	}

	public static void SubmitScoreHUNTS(int hunts) {
		Debug.Log("PlayServices: submit hunts score " + hunts);
	}
}
