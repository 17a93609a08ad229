// The mission scenes: "Level<n>" (mission n+1), "TrainingLevel<n>" and "GameplayScene" (the tutorial missions' scene, for
// the mission selected). Each holds the HUD (briefing, power-ups, pause, offers, tutorial and result panels), the game
// manager, the mission's managers, and a Mission whose InitLevel spawns the player and the characters play/data/Missions.json
// lists for the scene's mission, around the player: targets walk their beat and flee to an exit when alarmed, shooters run to
// a firing point and shoot the player, civilians hide.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>play/data/Missions.json: each mission's and each boss mission's characters ("target", "boss", "shooter" or
/// "civilian", after "helmeted" and "armored" for one wearing a helmet and body armor) and time limit in seconds (0: none);
/// missions past a list are laid out as its last one.</summary>
class Missions
{
	/// <summary>
	/// Make reads one of these two arrays through its selector, so each needs at least one entry:
	/// the index is clamped to Length - 1, which for an empty array is -1.
	/// </summary>
	public Level[] Levels, Bosses;
	/// <summary>
	/// Characters entries are role words, with "helmeted " and "armored " possibly in front. Time
	/// above 0 makes the mission timed; the handler's isTimed is Time &gt; 0.
	/// </summary>
	[Serializable] public class Level { public string[] Characters; public float Time; }
}

/// <summary>
/// Substring(5) drops "Level", so "Level3" reads Levels[3], the fourth entry. The mission is not a
/// training one.
/// </summary>
[Scene("Level", Prefix = true)] static class LevelScene { public static void Build(string scene) => MissionScene.Make(d => d.Levels, int.Parse(scene.Substring(5)), false); }
/// <summary>
/// Substring(13) drops the 13 letters of "TrainingLevel", so "TrainingLevel2" reads Levels[2], with
/// IsTrainingMode set on the enemy handler.
/// </summary>
[Scene("TrainingLevel", Prefix = true)] static class TrainingLevelScene { public static void Build(string scene) => MissionScene.Make(d => d.Levels, int.Parse(scene.Substring(13)), true); }
// The tutorial missions' scene, and the endless missions' (EndlessScene) when those are selected.
[Scene("GameplayScene")] static class GameplayScene
{
	public static void Build(string scene)
	{
		// Endless play gets a one-entry list of its own: no characters and a 120 s limit. Make
		// then builds EndlessScene's regions instead of a Mission. Otherwise Selected_Level counts
		// from 1, and Max keeps a 0 from becoming index -1: level 1 reads Levels[0].
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) MissionScene.Make(d => new[] { new Missions.Level { Characters = new string[0], Time = 120 } }, 0, false, true);
		else MissionScene.Make(d => d.Levels, Math.Max(0, Constants.Selected_Level - 1), false);
	}
}
/// <summary>
/// SelectedBossLevel counts from 1: boss level 2 reads Bosses[1]. A boss level past the list is
/// laid out as the list's last.
/// </summary>
[Scene("BossGameplayScene")] static class BossGameplayScene { public static void Build(string scene) => MissionScene.Make(d => d.Bosses, SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel - 1, false); }

static class MissionScene
{
	/// <summary>
	/// Non-shooting characters run to these when they panic: targets to Exit, civilians to Hide,
	/// mirrored on x. Both lie 90 m ahead, past the characters' row at 50 m. The exit trigger at
	/// the end of Make sits at Exit.
	/// </summary>
	static readonly Vector3 Exit = new Vector3(40, 0, 90), Hide = new Vector3(-40, 0, 90);

	/// <summary>
	/// Builds the whole mission scene in a fixed order: the data, the managers, the HUD and its
	/// offers, the game manager and enemy handler, the animator controller, the Mission or endless
	/// regions, the spotter, slow motion and the exit trigger.
	/// </summary>
	public static void Make(Func<Missions, Missions.Level[]> list, int index, bool training, bool endless = false)
	{
		var data = new Missions();
		Scenes.ApplyData(data);
		var levels = list(data);
		// An index past the list falls back to its last level: with 3 levels, index 7 reads
		// levels[2].
		var level = levels[Math.Min(index, levels.Length - 1)];

		var guns = Build.Add<GunInfoManager>("GunInfoManager");
		// The filled snipersData is the gun list that Player turns into one gun object each.
		Scenes.ApplyData(guns);
		Build.Add<SurfaceManager>("SurfaceManager");
		var sound = Build.Add<SoundManager>("SoundManager");
		// HarbourAmbience is dereferenced on the next line, so it has to be set by this call.
		Scenes.Blanks(sound, sound.transform, typeof(AudioSource));
		sound.HarbourAmbience.loop = true; // the ambience plays until it is stopped
		var hud = Hud();
		// This must follow Hud, because it needs hud.levelFailComplete, which Hud sets through
		// Result.
		MissionOffers.Add(hud, hud.levelFailComplete); // the store's part

		var gm = Build.Add<GameManager>("GameManager");
		gm.gameObject.AddComponent<TutorialActivator>();
		gm.hudScript = hud;
		gm.drag = gm.gameObject.AddComponent<DragRecognizer>();

		var handler = Build.Add<Sniper3DEnemyHandler>("EnemyHandler");
		handler.hud = hud;
		// Only entries exactly equal to "civilian" are left out: ["target", "shooter", "civilian"]
		// gives 2 enemies.
		handler.totalEnemies = level.Characters.Count(c => c != "civilian");
		// With Time 0, isTimed is false and the zero duration stored next is not used as a limit
		// by this code.
		handler.isTimed = level.Time > 0;
		handler.levelDuration = level.Time;
		handler.FailureMessage = "Time is up";
		handler.IsTrainingMode = training;

		// One controller is shared by every character. Walking moves at 1.5 and running at 4,
		// indexed by the Infantry animation states.
		var controller = new RuntimeAnimatorController { rootMotionParameter = "State" };
		controller.rootMotionSpeed[(int)ANIMATIONSTATES.Infantry.MALEWALK] = 1.5f;
		controller.rootMotionSpeed[(int)ANIMATIONSTATES.Infantry.MALERUN] = 4f;
		// Mission (or the endless regions) first: its Start spawns the characters before the spotter collects their indicators.
		if (endless) EndlessScene.Regions(hud, Player(guns.snipersData, false), controller);
		else
		{
			var mission = Build.Add<Mission>("Mission");
			mission.sniper3dEnemyHandler = handler;
			mission.playerPrefab = Player(guns.snipersData);
			// The spawn point is made with no parent and no position set.
			mission.playerSpawnPoint = Build.Obj("PlayerSpawn", null).transform;
			// Select passes each entry's index so that every character gets its own place in the
			// row and its own numbered name.
			mission.enemies = level.Characters.Select((role, i) => Character(role, i, level.Characters.Length, controller)).ToArray();
			// The player here is only a prefab, so these fields that would point at the live
			// player are listed as left empty rather than set.
			Scenes.LeaveEmpty(gm, "InputController", "fpsController");
			Scenes.LeaveEmpty(gm.GetComponent<TutorialActivator>(), "killShotManager", "Player");
			Scenes.LeaveEmpty(handler, "player");
		}

		hud.enemySpotter = Build.Add<AutoSpotter>("AutoSpotter");
		hud.slowMotionManager = Build.Add<SlowMotionManager>("SlowMotionManager");
		// The breath bar joins hudItems, so it is hidden and shown with the rest of the in-game
		// HUD.
		hud.slowMotionManager.BreatherBar = Bar("Breath", hud.hudItems);

		var exit = Build.Obj("Exit", null, typeof(ExitBehavior), typeof(Rigidbody), typeof(BoxCollider));
		exit.transform.position = Exit;
		// A kinematic body lets the trigger report characters entering it without physics moving
		// the box.
		exit.GetComponent<Rigidbody>().isKinematic = true;
		var box = exit.GetComponent<BoxCollider>();
		// The box has a 4 m by 4 m footprint and is 1 m high. Its centre is raised 0.5 m, so its
		// bottom rests on the ground at the Exit point.
		box.isTrigger = true; box.center = new Vector3(0, 0.5f, 0); box.size = new Vector3(4, 1, 4);
	}

	static Text Text(string name, GameObject parent, string text = "") => Build.Text(name, parent.transform, text);
	static Image Bar(string name, GameObject parent)
	{
		var bar = Build.Add<Image>(name, parent.transform);
		bar.type = Image.Type.Filled;
		return bar;
	}
	/// <summary>
	/// Obj builds a child of parent; passing active false hides a panel until its script shows it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		var g = Build.Obj(name, parent.transform);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Builds the HUD object and sets its fields group by group: briefing, in-game items, power-ups
	/// and offers, pause, tutorial hints and the result screen. Blanks runs last and is given a
	/// parent placed at Build.Hidden.
	/// </summary>
	internal static HudScript Hud()
	{
		var go = Build.Obj("HUD", null, typeof(HudScript));
		go.tag = "Hud";
		var hud = go.GetComponent<HudScript>();
		// The scene's audio listener sits on the HUD; Player adds none to its cameras.
		Build.Add<AudioListener>("Listener", go.transform);
		// No kill bar: UpdateEnemyCountAndBar fills it through a count text no field sets.
		Scenes.LeaveEmpty(hud, "player", "enemiesKilledBar");

		var begin = hud.beginScreen = Obj("Briefing", go);
		hud.missionTitle = Text("MissionTitle", begin);
		hud.Objective = Text("Objective", begin);
		hud.Target = Text("Target", begin);
		hud.Intel = Text("Intel", begin);
		hud.supportingCharacter = Text("SupportingCharacter", begin);
		hud.Reward = Text("Reward", begin);
		hud.MissionXP = Text("MissionXP", begin);
		hud.beginScreenPlayButton = Text("BeginButton", begin, "BEGIN").gameObject;

		// The in-game items start hidden, while the briefing, created active, is what shows first.
		var items = hud.hudItems = Obj("HudItems", go, false);
		hud.Timer = Text("Timer", items);
		hud.RemainingBullets = Text("Bullets", items);
		hud.TotalBullets = Text("ClipSize", items);
		hud.HealthBar = Bar("Health", items);
		hud.AlertFiller = Bar("Alert", items);
		hud.AlertFiller.fillAmount = 0;
		hud.aim = Obj("Crosshair", items);
		hud.zoomScope = Obj("Scope", items, false);
		hud.Scope1 = Obj("Scope1", hud.zoomScope, false);
		hud.Scope2 = Obj("Scope2", hud.zoomScope, false);
		hud.Scope3 = Obj("Scope3", hud.zoomScope, false);
		hud.targetDistanceText = Text("Distance", hud.zoomScope);
		hud.ZoomSlider = Build.Add<Slider>("Zoom", items.transform);
		// The zoom slider holds whole steps from -1 to 10 and starts at -1. Any change calls
		// OnZoomValueChanged, and the listener ignores the value it is passed.
		hud.ZoomSlider.minValue = -1; hud.ZoomSlider.maxValue = 10; hud.ZoomSlider.wholeNumbers = true; hud.ZoomSlider.value = -1;
		hud.ZoomSlider.onValueChanged.AddListener(v => hud.OnZoomValueChanged());
		hud.zoomScopeSlider = hud.ZoomSlider.gameObject.AddComponent<ScopeZoomScript>();
		hud.ZoomMidValue = Text("ZoomMid", items);
		hud.ZoomMaxValue = Text("ZoomMax", items);
		hud.MarkingTargetBarBG = Obj("Tagging", items, false);
		hud.MarkingTargetBar = Bar("TagProgress", hud.MarkingTargetBarBG);
		hud.targetTaggedText = Obj("Tagged", items, false);
		hud.targetTaggedName = Text("TaggedTarget", hud.targetTaggedText);
		hud.headShot = Text("HeadShot", items, "HEAD SHOT").gameObject;
		hud.headShot.SetActive(false);
		hud.stabalizeSprite = Build.Add<Image>("Stabilized", items.transform);
		hud.stabalizeSprite.gameObject.SetActive(false);
		// The stabilizer sprite starts fully transparent (alpha 0) as well as inactive.
		hud.stabalizeSprite.color = new Color(1, 1, 1, 0);

		var powers = hud.gameItems = Obj("PowerUps", go, false);
		hud.SpotterCount = Text("Spotters", powers);
		hud.StabilizerCount = Text("Stabilizers", powers);
		hud.SloMoCount = Text("SlowMotions", powers);
		hud.PiercerCount = Text("ArmorPiercers", powers);
		hud.SpotterIAPScreen = Offer("SpotterOffer", go, "OUT OF SPOTTERS: BUY MORE");
		hud.StabalizerIAPScreen = Offer("StabilizerOffer", go, "OUT OF STABILIZERS: BUY MORE");
		hud.SlowMoIAPScreen = Offer("SlowMotionOffer", go, "OUT OF SLOW MOTION: BUY MORE");
		hud.PiercerIAPScreen = Offer("ArmorPiercerOffer", go, "OUT OF ARMOR PIERCERS: BUY MORE");

		var pause = hud.pausePanel = Obj("Pause", go, false);
		pause.AddComponent<PauseScript>();
		Text("Paused", pause, "PAUSED");
		hud.SoundText = Build.Add<TextMesh>("Sound", pause.transform);

		var tutorial = hud.TutorialManager = Build.Add<Sniper3DGameplayTutorialManager>("Tutorial", go.transform);
		tutorial.Aim = Hint("Aim", tutorial, "DRAG TO AIM AT THE TARGET");
		tutorial.Zoom = Hint("Zoom", tutorial, "ZOOM IN");
		tutorial.Fire = Hint("Fire", tutorial, "SHOOT");
		tutorial.Spotter = Hint("Spotter", tutorial, "THE SPOTTER MARKS EVERY TARGET");
		tutorial.Stabalizer = Hint("Stabilizer", tutorial, "THE STABILIZER STEADIES YOUR AIM");
		tutorial.Piercing = Hint("Piercing", tutorial, "ARMOR PIERCING BULLETS GO THROUGH HELMETS AND ARMOR");
		tutorial.Elimination = Hint("Elimination", tutorial, "ELIMINATE THE TARGET");
		tutorial.SlowMO = Hint("SlowMotion", tutorial, "USE SLOW MOTION");
		tutorial.EnemyEscaped = Hint("Escaped", tutorial, "THE TARGET ESCAPED");

		// Result reads hudItems and gameItems, so it has to run after both are built above.
		hud.levelFailComplete = Result(hud, go);
		Scenes.Blanks(hud, Spare(go), typeof(Text), typeof(Image), typeof(AnimateTweenUsingPositionArray));
		return hud;
	}

	/// <summary>
	/// Spare makes an active child moved to Build.Hidden, used as the parent that Blanks receives.
	/// </summary>
	static Transform Spare(GameObject parent)
	{
		var spare = Obj("Unused", parent).transform;
		spare.localPosition = Build.Hidden;
		return spare;
	}

	/// <summary>
	/// Offer returns the tween that Build.Panel makes, which is the type the HUD's offer fields
	/// hold.
	/// </summary>
	static AnimateTweenUsingPositionArray Offer(string name, GameObject parent, string text)
	{
		var p = Build.Panel(name, parent.transform);
		Text(name + "Text", p.gameObject, text);
		return p;
	}

	/// <summary>
	/// Hint makes a tutorial hint as inactive text under the tutorial manager; the returned
	/// transform is what the manager's fields hold.
	/// </summary>
	static Transform Hint(string name, Sniper3DGameplayTutorialManager tutorial, string text)
	{
		var t = Text(name, tutorial.gameObject, text).transform;
		t.gameObject.SetActive(false);
		return t;
	}

	/// <summary>
	/// Builds the result screen: win and lose titles, the mission's stats and a PvP match's stats,
	/// and the buttons. Only the next button is a win-only component.
	/// </summary>
	internal static LevelWinFail Result(HudScript hud, GameObject parent)
	{
		var go = Obj("Result", parent, false);
		var r = go.AddComponent<LevelWinFail>();
		r.HudItems = hud.hudItems;
		r.GameItems = hud.gameItems;
		var main = r.MainScreen = Build.Panel("ResultScreen", go.transform);
		r.WinTitle = Obj("WinTitle", main.gameObject, false);
		hud.WinMsg = Text("WinMessage", r.WinTitle, "MISSION COMPLETE");
		r.LoseTitle = Obj("LoseTitle", main.gameObject, false);
		hud.FailMsg = Text("FailMessage", r.LoseTitle, "MISSION FAILED");
		hud.failReasonText = Text("FailReason", r.LoseTitle);
		var stats = r.GameplayStats = Obj("MissionStats", main.gameObject);
		r.CashReward = Text("Cash", stats);
		r.TimeBonusText = Text("TimeBonus", stats);
		r.AccuracyText = Text("Accuracy", stats);
		r.HeadShots = Text("HeadShots", stats);
		r.TotalReward = Text("TotalCash", stats);
		r.TotalRewardGems = Text("TotalCoins", stats);
		var match = r.MultiplayerStats = Obj("MatchStats", main.gameObject, false); // a PvP match's: LevelWinFail shows it there
		r.multiplayerRankText = Text("Rank", match);
		r.MatchKillsText = Text("Kills", match);
		r.HeadShotKillsText = Text("HeadShotKills", match);
		var buttons = r.Buttons = Build.Panel("ResultButtons", go.transform);
		r.WinContextComponents = new[] { Text("NextButton", buttons.gameObject, "NEXT").transform };
		// The fail list is empty rather than null, so the screen has no fail-only components.
		r.FailContextComponents = new Transform[0];
		// The retry button is created with no field pointing at it.
		Text("RetryButton", buttons.gameObject, "RETRY");
		r.MenuButton = Text("MenuButton", buttons.gameObject, "MAIN MENU").gameObject;
		Scenes.Blanks(r, Spare(go), typeof(Text), typeof(AnimateTweenUsingPositionArray));
		return r;
	}

	// ---- prefabs ----
	internal static GameObject Player(GunInfo[] guns, bool prefab = true)
	{
		// The capsule is 1.8 m tall and centred at 0.9 m, so its bottom sits at the player's
		// origin; the eye is placed at 1.6 m.
		var p = Build.Obj("Player", null, typeof(AudioSource));
		p.tag = "Player";
		var body = p.AddComponent<CapsuleCollider>();
		body.center = new Vector3(0, 0.9f, 0); body.height = 1.8f;
		var main = Build.Obj("FPSmain", p.transform);
		main.transform.localPosition = new Vector3(0, 1.6f, 0);
		var eye = Build.Obj("FPSCamera", main.transform, typeof(Camera), typeof(MouseLook), typeof(BloomAndFlares));
		eye.tag = "MainCamera";
		Build.Obj("Shake", eye.transform, typeof(CameraShake));
		var fps = p.AddComponent<FPSController>();
		fps.FPSCamera = eye.GetComponent<Camera>();
		fps.FPSmain = main;
		fps.PlayerFullBody = Build.Obj("FullBody", p.transform, typeof(SkinnedMeshRenderer));
		var ks = p.AddComponent<KillShotManager>();
		var emits = new List<GameObject>();
		// Each GunInfo gets a gun under the camera and a muzzle 0.6 m in front of it. EmitPoints
		// keeps the same order as the guns.
		foreach (var gun in guns)
		{
			var g = Build.Obj(gun.name, eye.transform, typeof(Gun), typeof(GunMecanim), typeof(Animator), typeof(MeshRenderer));
			g.transform.localPosition = new Vector3(0.2f, -0.2f, 0.4f);
			emits.Add(Build.Obj("Muzzle", g.transform));
			emits.Last().transform.localPosition = new Vector3(0, 0, 0.6f);
		}
		p.AddComponent<GunHanddle>();
		ks.EmitPoints = emits.ToArray();
		ks.killShotBullet = Obj("KillShotBullet", p, false);
		Obj("Fire Burst", ks.killShotBullet);
		ks.bulletModel = Obj("Bullet", ks.killShotBullet, false);
		ks.ArmorPiercerBulletModel = Obj("ArmorPiercerBullet", ks.killShotBullet, false);
		var cam = Build.Obj("KillShotCamera", p.transform, typeof(Animation), typeof(Camera));
		ks.killShotCamera = cam.GetComponent<Animation>();
		ks.killShotCameraView = cam.GetComponent<Camera>();
		// With depth -1 the kill-shot camera renders before cameras left at the default depth 0.
		ks.killShotCameraView.depth = -1;
		ks.GunViewCam = Build.Add<Camera>("GunCamera", eye.transform);
		ks.PlayerCam = fps.FPSCamera;
		// Three separate kill-shot audio sources are created.
		ks.killShotSounds = Enumerable.Range(0, 3).Select(i => Build.Add<AudioSource>("KillShotSound", p.transform)).ToArray();
		ks.PlayerAudio = p.GetComponent<AudioSource>();
		ks.muzzleAnim = Build.Add<MuzzleAnimationScript>("MuzzleFlash", eye.transform);
		ks.dummy = Build.Add<DummyScript>("KillShotAim", p.transform);
		p.AddComponent<PlayerScript>();
		p.AddComponent<PlayerSoundsManager>().MarkingTargets = new[] { new AudioClip() };
		p.AddComponent<FPSInputController>();
		// Endless play passes prefab false and gets the live player; missions and PvP get a prefab
		// made by EngineHost.Prefab.
		return prefab ? EngineHost.Prefab(p) : p;
	}

	/// <summary>A character's prefab, or with prefab false the character itself at its spawn point, on its beat.</summary>
	internal static Mission.MissionEnemy Character(string role, int i, int count, RuntimeAnimatorController controller, bool prefab = true)
	{
		// The trailing spaces mean only whole prefix words count. For "helmeted armored shooter",
		// both flags are true and the role becomes "shooter"; a plain "target" has no space and is
		// kept whole.
		bool helmeted = role.Contains("helmeted "), armored = role.Contains("armored ");
		role = role.Substring(role.LastIndexOf(' ') + 1);
		bool civilian = role == "civilian", shooter = role == "shooter";
		// Characters stand in a row 8 m apart, centred on x 0 and 50 m ahead. With count 3, i = 0,
		// 1, 2 stand at x -8, 0 and 8.
		var at = new Vector3((i - (count - 1) / 2f) * 8, 0, 50);
		// The role is capitalised and the index counted from 1 is appended, so the first shooter
		// is "Shooter1". The name prefixes its spawn, beat and refuge objects.
		var name = char.ToUpper(role[0]) + role.Substring(1) + (i + 1);
		var e = new Mission.MissionEnemy { name = name, canShoot = shooter, Iscivilian = civilian, IsBoss = role == "boss", isHelemtedEnemy = helmeted, isArmoredEnemy = armored, spawnPoint = Build.Obj(name + "Spawn", null).transform };
		e.spawnPoint.position = at;
		e.enemyTargets = Build.Obj(name + "Beat", null);
		// The beat has two points: idle for 4 s at the spawn, then look around for 4 s 6 m further
		// on, walking between them.
		AddPoint(e.enemyTargets, at, Point.Anim.IDLE, 4);
		AddPoint(e.enemyTargets, at + new Vector3(0, 0, 6), Point.Anim.LOOKAROUND, 4);
		if (shooter)
		{
			e.shootingTargets = Build.Obj(name + "FiringPoints", null);
			// A shooter's firing point lies 10 m nearer the player, at z 40. The shooter runs
			// there and aims for 30 s.
			e.shootingPoint = AddPoint(e.shootingTargets, at + new Vector3(0, 0, -10), Point.Anim.AIM, 30, Point.Transition.MALERUN);
		}
		Scenes.LeaveEmpty(e, "shootObject", "shootingTargets", "shootingPoint");

		var c = Build.Obj(name, null, typeof(CharacterBehaviour), typeof(DamageManager), typeof(AS_BulletHiter), typeof(BodyPropManager),
			typeof(NavMeshAgent), typeof(AudioSource), typeof(EnemySoundsManager));
		// Civilians stay untagged and the rest are tagged "enemy". The head copies the tag so that
		// head hits are sorted the same way.
		c.tag = civilian ? "Untagged" : "enemy";
		var capsule = c.AddComponent<CapsuleCollider>();
		capsule.center = new Vector3(0, 0.85f, 0); capsule.radius = 0.3f; capsule.height = 1.7f;
		var head = Build.Obj(name + " head", c.transform, typeof(BoxCollider), typeof(Hit_Head));
		head.tag = c.tag;
		head.transform.localPosition = new Vector3(0, 1.75f, 0);
		head.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		// The pointer tag sits at 2.1 m, above the head box at 1.75 m.
		Build.Obj("PointerTargetTag", c.transform).transform.localPosition = new Vector3(0, 2.1f, 0);
		Build.Add<Animator>("Model", c.transform).runtimeAnimatorController = controller;
		var props = c.GetComponent<BodyPropManager>();
		props.Helmet = Obj("Helmet", head, false);
		props.Armor = Obj("Armor", c, false);
		var sounds = c.GetComponent<EnemySoundsManager>();
		// One clip array is shared by the alert, taunt and death sounds.
		sounds.EnemyAlertSounds = sounds.EnemyTauntDialogues = sounds.EnemyDieSounds = new[] { new AudioClip() };
		var cb = c.GetComponent<CharacterBehaviour>();
		cb.EnemeyName = name;
		cb.shootDamage = 25;
		// Shooters get no panic point. Civilians run to Hide and targets and bosses to Exit,
		// arriving at a run and staying 600 s.
		cb.PanicPoint = shooter ? null : AddPoint(Build.Obj(name + "Refuge", null), civilian ? Hide : Exit, Point.Anim.IDLE, 600, Point.Transition.MALERUN);
		Scenes.LeaveEmpty(cb, "TutorialCollider", "enemyTarget", "ShootingTarget", "CarryItem", "ShootPoint", "ShootPointGO", "PanicPoint", "stolenItem", "thiefTarget", "deadBody", "RideStoppingPoint");
		if (!civilian)
		{
			// Only non-civilians get a spotted indicator, with an initial size of 300 by 300 and a
			// target size of 100 by 100.
			var spot = c.AddComponent<SpottedIndicator>();
			spot.InitialDimension = new Vector2(300, 300);
			spot.TargetDimension = new Vector2(100, 100);
		}
		// A live character is moved to its spawn and given its beat directly.
		if (!prefab) { c.transform.position = at; cb.TargetGO = e.enemyTargets; }
		e.enemyPrefab = prefab ? EngineHost.Prefab(c) : c;
		return e;
	}

	/// <summary>
	/// AddPoint places one waypoint under parent at a world position, with what to play there, how
	/// long to stay and how to arrive, which defaults to walking.
	/// </summary>
	static Point AddPoint(GameObject parent, Vector3 at, Point.Anim anim, float stay, Point.Transition arrive = Point.Transition.MALEWALK)
	{
		var p = Build.Add<Point>("Point", parent.transform);
		p.transform.position = at;
		p.PlayAnimation = anim; p.stayTime = stay; p.ArrivePointAnim = arrive;
		return p;
	}
}
