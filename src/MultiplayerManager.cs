/*
 * Runs a PvP match offline, against bots. A search for opponents (from the menu's PvP screen, or
 * on its own start in the match scene) finds nobody; when BotTime has passed the room is filled with
 * bots, and from the menu the match scene loads. In the match scene GameConstants.BotsCount bots
 * spawn at the spawn points after the human players', the versus screen names the opponent, and
 * after a 3-second countdown the HUD starts play and every bot's AI starts. The PvP tutorial starts
 * its match at once. stopBotTime ends a search; DisconnectFromPhoton leaves the room.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiplayerManager : MonoBehaviour
{
	private const string MatchScene = "MultiplayerGameplayScene";

	public MultiplayerBotAI BotPrefab;
	public Transform[] SpawnPoints;
	public PVPScript PVPScreen;
	public float BotTime = 5f;
	public List<MultiplayerBotAI> Bots = new List<MultiplayerBotAI>();
	[HideInInspector]
	public Sniper3DEnemyHandler enemyhandler;

	void Start()
	{
		if (SceneManager.GetActiveScene().name != MatchScene || Constants.pvpTutorialPlaying)
			return;
		if (Constants.isBotMode)
			StartCoroutine(StartMatch());
		else
			SearchForOpponents();
	}

	public void SearchForOpponents()
	{
		Constants.isPhotonConnected = true;
		Debug.Log("Multiplayer: offline, searching for opponents for " + BotTime + " s");
		PVPScreen.startMultiplayerConnectionTextCoroutine("Searching For Opponent");
		PVPTutorial tutorial = FindObjectOfType<PVPTutorial>();
		if (tutorial)
			tutorial.EnforceWaitForBot();
		Invoke("OnBotTime", BotTime);
	}

	void OnBotTime()
	{
		Debug.Log("Multiplayer: no player found, the room is filled with " + GameConstants.BotsCount + " bots");
		Constants.isBotMode = true;
		if (SceneManager.GetActiveScene().name == MatchScene)
		{
			StartCoroutine(StartMatch());
		}
		else
		{
			Constants.isMultiplayerMode = true;
			SceneManager.LoadScene(MatchScene);
		}
	}

	public void startMatchForTutorial()
	{
		Debug.Log("Multiplayer: PvP tutorial, no wait for opponents");
		OnBotTime();
	}

	IEnumerator StartMatch()
	{
		for (int i = Bots.Count; i < GameConstants.BotsCount; i++)
		{
			int spawnPoint = i + GameConstants.RealPlayers;
			MultiplayerBotAI bot = Instantiate(BotPrefab, SpawnPoints[spawnPoint].position, SpawnPoints[spawnPoint].rotation);
			PlayerNetworkObjectManager network = bot.GetComponent<PlayerNetworkObjectManager>();
			network.SpawnPointIndex = spawnPoint;
			network.LBName = "Bot " + (i + 1);
			bot.GetComponentInChildren<DamageManager>().name = network.LBName;
			Bots.Add(bot);
		}
		PVPScreen.stopMultiplayerConnectionTextCoroutine();
		UserData player = SingeltonBase<LeaderBoardManager>.Instance.getPlayerData();
		PVPScreen.setPlayer1Data(player != null ? player.name : null, 0);
		PVPScreen.setBotData();
		PVPScreen.updatePlayer1TextMeshes();
		PVPScreen.updatePlayer2TextMeshes();
		PVPScreen.Player1Box.InAnimation();
		PVPScreen.Player2Box.InAnimation();
		PVPScreen.setCountDownTitleText();
		PVPScreen.startCountDownCoroutine();
		yield return new WaitForSeconds(3f);
		PVPScreen.stopCountDownCoroutine();
		Constants.MatchNumber++;
		enemyhandler.setEnemyCount(Bots.Count);
		GameManager.Instance.hudScript.StartMultiplayerGameplay();
		foreach (MultiplayerBotAI bot in Bots)
			bot.startBotAI();
		Debug.Log("Multiplayer: match " + Constants.MatchNumber + " started against " + Bots.Count + " bots");
	}

	public void stopBotTime()
	{
		CancelInvoke("OnBotTime");
		PVPScreen.stopMultiplayerConnectionTextCoroutine();
	}

	public void DisconnectFromPhoton()
	{
		stopBotTime();
		StopAllCoroutines();
		Constants.isPhotonConnected = false;
		Debug.Log("Multiplayer: left the room");
	}
}
