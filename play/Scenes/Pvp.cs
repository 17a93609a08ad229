// The PvP match scene: the mission HUD with the versus screen (PVPScript) over it, the player at the first spawn point and
// the MultiplayerManager that fills the other spawn points with bots (MultiplayerBotAI) once the search for an opponent
// gives up. Bots stand 50 m ahead of the player, 10 m apart; each has a body and a head the player's bullets hit.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

[Scene("MultiplayerGameplayScene")]
static class PvpScene
{
	public static void Build(string scene)
	{
		var guns = B.Add<GunInfoManager>("GunInfoManager");
		Scenes.ApplyData(guns);
		B.Add<SurfaceManager>("SurfaceManager");
		var sound = B.Add<SoundManager>("SoundManager");
		Scenes.Blanks(sound, sound.transform, typeof(AudioSource));
		var hud = MissionScene.Hud();
		hud.RemainingEnemiesText = Text("OpponentsLeft", hud.hudItems, GameConstants.BotsCount.ToString());

		var gm = B.Add<MultiplayerGameManager>("GameManager");
		gm.hudScript = hud;
		gm.drag = gm.gameObject.AddComponent<DragRecognizer>();
		Scenes.LeaveEmpty(gm.gameObject.AddComponent<TutorialActivator>(), "TutorialManager", "killShotManager", "Player");

		var handler = B.Add<Sniper3DEnemyHandler>("EnemyHandler");
		handler.hud = hud;
		handler.totalEnemies = GameConstants.BotsCount;
		Scenes.LeaveEmpty(handler, "player");

		var spawns = Enumerable.Range(0, GameConstants.RealPlayers + GameConstants.BotsCount).Select(i => B.Obj("SpawnPoint" + i, null).transform).ToArray();
		for (int i = GameConstants.RealPlayers; i < spawns.Length; i++)
			spawns[i].position = new Vector3((i - GameConstants.RealPlayers - (GameConstants.BotsCount - 1) / 2f) * 10, 0, 50);
		var player = Object.Instantiate(Player(guns.snipersData), spawns[0].position, spawns[0].rotation);
		gm.InputController = player.GetComponent<FPSInputController>();
		Scenes.LeaveEmpty(gm, "fpsController");

		var manager = B.Add<MultiplayerManager>("MultiplayerManager");
		manager.BotPrefab = Bot();
		manager.SpawnPoints = spawns;
		manager.PVPScreen = VersusScreen(hud);
	}

	// The search, the two players' cards and the countdown; the HUD hides it when the match starts.
	static PVPScript VersusScreen(HudScript hud)
	{
		var screen = hud.PVPScreen = B.Obj("PVPScreen", hud.transform);
		var s = screen.AddComponent<PVPScript>();
		s.MultiplayerConnectionStatus = Text("SearchStatus", screen);
		s.ObjectiveText = Text("MatchObjective", screen);
		s.CountDownTitle = Text("CountDownTitle", screen);
		s.CountDownNum = Text("CountDown", screen);
		s.CountDownTitle.gameObject.SetActive(false);
		s.CountDownNum.gameObject.SetActive(false);
		s.Player1Box = B.Panel("Player1Card", screen.transform);
		s.Player1Name = Text("Player1Name", s.Player1Box.gameObject);
		s.Player1Rank = Text("Player1Rank", s.Player1Box.gameObject);
		s.Player1Gun = Text("Player1Gun", s.Player1Box.gameObject);
		s.Player2Box = B.Panel("Player2Card", screen.transform);
		s.Player2Name = Text("Player2Name", s.Player2Box.gameObject);
		s.Player2Rank = Text("Player2Rank", s.Player2Box.gameObject);
		s.Player2Gun = Text("Player2Gun", s.Player2Box.gameObject);
		return s;
	}

	// The mission player, with its networked object and the full-body model whose hand takes the guns in the kill shot.
	static GameObject Player(GunInfo[] guns)
	{
		var p = MissionScene.Player(guns);
		var eye = p.GetComponent<FPSController>().FPSCamera.transform;
		var net = p.AddComponent<PlayerNetworkObjectManager>();
		net.Guns = B.Obj("Guns", eye).transform;
		foreach (var gun in p.GetComponentsInChildren<Gun>(true)) gun.transform.SetParent(net.Guns, false);
		var ks = p.GetComponent<KillShotManager>();
		ks.PlayerModel = B.Obj("PlayerModel", p.transform);
		ks.PlayerModel.SetActive(false);
		net.GunsParent = B.Add<Animator>("Model", ks.PlayerModel.transform).transform;
		return p;
	}

	static MultiplayerBotAI Bot()
	{
		var bot = B.Obj("Bot", null, typeof(MultiplayerBotAI), typeof(PlayerNetworkObjectManager));
		var body = B.Obj("Body", bot.transform, typeof(DamageManager), typeof(AS_BulletHiter));
		body.tag = "enemy";
		var capsule = body.AddComponent<CapsuleCollider>();
		capsule.center = new Vector3(0, 0.85f, 0); capsule.radius = 0.3f; capsule.height = 1.7f;
		var head = B.Obj("Head", body.transform, typeof(BoxCollider), typeof(Hit_Head));
		head.tag = "enemy";
		head.transform.localPosition = new Vector3(0, 1.75f, 0);
		head.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		B.Add<Animator>("Model", body.transform);
		return EngineHost.Prefab(bot).GetComponent<MultiplayerBotAI>();
	}

	static Text Text(string name, GameObject parent, string text = "") => B.Text(name, parent.transform, text);
}
