/*
 * The leaderboard service's wrapper. There is no leaderboard service here: the player is signed in
 * on the device as a local user at start, and each request is written to the log as what would be
 * sent.
 */
using System;
using UnityEngine;

public class LeaderBoardManager : SingeltonBase<LeaderBoardManager> {

	public static event Action LoginSuccesfull;

	UserData player;

	void Start() {
		player = new UserData { name = "Player" };
		Debug.Log("LeaderBoard: signed in as " + player.name);
		if (LoginSuccesfull != null)
			LoginSuccesfull();
	}

	public UserData getPlayerData() {
		return player;
	}

	public void OnAddScoreToLeaderBorad(int score, string leaderboardId) {
		Debug.Log("LeaderBoard: submit score " + score + " to " + leaderboardId);
	}

	public void GetPlayerScore(string leaderboardId) {
		Debug.Log("LeaderBoard: load the player's score from " + leaderboardId);
	}
}
