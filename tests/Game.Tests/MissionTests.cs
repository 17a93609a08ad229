// The mission's jobs from the start command: the briefing, aiming and zooming, shooting, tagging, power-ups, the kill
// shot, the characters' routines, winning, losing, pausing and switching the gun; then the rules they rest on.
using System.IO;
using System.Linq;
using Xunit;
using static GameRun;

public class MissionTests
{
	// Mission 4 (scene Level3), 45 s: Target1, Shooter2, Civilian3 and Target4 stand about 50 m away at 13.5° and 4.6° left
	// and right; at a 60° view a pixel of drag turns the view 1/12°.
	const string Mission4 = "wait 4\ntap BottomBarScript.onPlay\nwait 1\ntap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#4.OnLevelWindowClicked\n" +
		"tap MainMenu.OnPlayButtonPressedNew\nwait 5.5\n";
	const string Begin = "tap HudScript.OnBeginPressed\nwait 0.1\n";
	// A first run: mission 1 in GameplayScene, its one target straight ahead (head: 2 px up).
	const string FirstMission = "wait 4\ntap BottomBarScript.onPlay\nwait 2.5\n" + Begin;
	const string Target1Head = "drag -162 2\n", Target1Body = "drag -162 -10\n", ShooterBody = "drag -55 -10\n", ShooterHead = "drag -55 2\n";

	static string Prefs(string json = "") => GameRun.Prefs(Played + ",\"latest_level\":3,\"unlocked_sniper_level\":4,\"selected_sniper_level\":4" + json);
	static string[] Screens(string output) => GameRun.Screens(output, true);

	[Fact]
	public void TheBriefingShowsTheMissionAndBeginStartsItsTimer()
	{
		var s = Screens(GameRun.Run(Mission4 + "show\n" + Begin + "wait 2\nshow\n", Prefs()));

		Assert.Contains("Text MissionTitle: Mission 4\n", s[0]);
		Assert.Contains("Text BeginButton: BEGIN", s[0]);
		Assert.DoesNotContain("Text Timer", s[0]);
		Assert.Contains("Text Timer: 42\n", s[1]);
		Assert.DoesNotContain("BeginButton", s[1]);
	}

	[Fact]
	public void DraggingAimsAndTheScopeZoomsInAndOut()
	{
		var s = Screens(GameRun.Run(Mission4 + Begin + Target1Head + "show\ntap HudScript.OnZoomUp\ntap HudScript.OnZoomUp\nwait 0.5\nshow\n" +
			"tap HudScript.OnZoomDown\ntap HudScript.OnZoomDown\nwait 0.5\nshow\n", Prefs()));

		Assert.Contains("Target Target1 head: 51.4 m, 0.0°", s[0]);
		Assert.Contains("View: 60° wide", s[0]);
		Assert.Contains("View: 38.8° wide", s[1]); // zoom level 1 of -1..10 on the Hunter's 4x scope
		Assert.Contains("Text Distance:", s[1]);
		Assert.Contains("View: 60° wide", s[2]);
		Assert.DoesNotContain("Text Distance:", s[2]);
	}

	[Fact]
	public void ABodyShotDoesTheUpgradedGunsDamageAHeadShotKillsAndAnEmptyClipReloads()
	{
		// Damage upgraded to level 3: 50 + 20% = 60; ammo 4; reload 2 - 0.1 s.
		string upgrades = ",\"sniper_upgrades_0_0\":3,\"sniper_upgrades_0_1\":1,\"sniper_upgrades_0_2\":1,\"sniper_upgrades_0_3\":1,\"sniper_upgrades_0_4\":1,\"sniper_upgrades_0_5\":1";
		var s = Screens(GameRun.Run(Mission4 + Begin + "wait 1\n" + ShooterBody + "tap HudScript.Shoot\nshow\ndrag 0 12\ntap HudScript.Shoot\nshow\n" +
			"tap HudScript.Shoot\ntap HudScript.Shoot\nshow\ntap HudScript.Shoot\nwait 2\nshow\n", Prefs(upgrades)));

		Assert.Contains("Target Shooter2(Clone) hp 40:", s[0]);
		Assert.Contains("Text Bullets: 3\nText ClipSize: 4\n", s[0]);
		Assert.Contains("Target Shooter2(Clone) hp 0:", s[1]);
		Assert.Contains("Text HeadShot: HEAD SHOT", s[1]);
		Assert.Contains("Text Bullets: 0\n", s[2]);
		Assert.Contains("Text Bullets: 4\n", s[3]); // reloaded; the shot during the reload was not fired
	}

	[Fact]
	public void HoldingTheAimTagsATargetAndTheSpotterTagsThemAll()
	{
		string zoomIn = "tap HudScript.OnZoomUp\ntap HudScript.OnZoomUp\n";
		string held = GameRun.Run(Mission4 + Begin + "drag 162 -10\n" + zoomIn + "wait 1\nshow\nwait 2.2\nshow\n", Prefs());
		var s = Screens(held);
		Assert.DoesNotContain("TaggedTarget", s[0]);
		Assert.Contains("Text TaggedTarget: Target4\n", s[1]);

		s = Screens(GameRun.Run(Mission4 + Begin + "tap HudScript.OnEnemySpotter\n" + Target1Body + zoomIn + "wait 0.1\nshow\n", Prefs()));
		Assert.Contains("Text Spotters: 0\n", s[0]);
		Assert.Contains("Text TaggedTarget: Target1\n", s[0]);
	}

	[Fact]
	public void PowerUpsSpendTheirCountsAndWithNoneLeftTheirOfferOpens()
	{
		var s = Screens(GameRun.Run(Mission4 + Begin + "tap HudScript.OnStabalizer\nwait 2.1\ntap HudScript.OnArmorPiercing\nwait 2.1\n" +
			"tap HudScript.OnStabalizer\nwait 1\nshow\ntap HudScript.OnAbilitiesIAPCancel 0\nwait 2.1\ntap HudScript.OnSloMoPressed\nwait 2\nshow\n", Prefs()));

		Assert.Contains("Text Stabilizers: 0\nText SlowMotions: 1\nText ArmorPiercers: 0\n", s[0]);
		Assert.Contains("Text StabilizerOfferText: OUT OF STABILIZERS: BUY MORE", s[0]);
		Assert.Contains("Text SlowMotions: 0\n", s[1]);
		Assert.DoesNotContain("OfferText", s[1]);
		Assert.Contains("Bar Breath: 80%", s[1]); // 15 units drain at 1.5 a real second

		s = Screens(GameRun.Run(Mission4 + Begin + "tap HudScript.OnSloMoPressed\nwait 1\nshow\n", Prefs(",\"slowmo_count\":0")));
		Assert.Contains("Text SlowMotionOfferText: OUT OF SLOW MOTION: BUY MORE", s[0]);
		s = Screens(GameRun.Run(Mission4 + Begin + "tap HudScript.OnSlowMo\nwait 2\nshow\n", Prefs()));
		Assert.Contains("Text SlowMotions: 0\n", s[0]);
		Assert.Contains("Bar Breath: 80%", s[0]); // the other slow-motion handler slows time too

		// Mission 7 teaches armor piercing: a head shot at its helmeted Target2 (9.1° left) kills only with piercing on.
		string mission7 = Mission4.Replace("#4", "#7") + Begin, target2Head = "drag -109 2\ntap HudScript.Shoot\nwait 0.3\nshow\n";
		string unlocked = Played + ",\"latest_level\":6";
		Assert.Contains("Target Target2(Clone) hp 100", Screens(GameRun.Run(mission7 + target2Head, GameRun.Prefs(unlocked)))[0]);
		Assert.Contains("Target Target2(Clone) hp 0", Screens(GameRun.Run(mission7 + "tap HudScript.OnArmorPiercing\n" + target2Head, GameRun.Prefs(unlocked)))[0]);
	}

	[Fact]
	public void TargetsWalkTheirBeatPanicWhenShotAtAndShootBack()
	{
		var s = Screens(GameRun.Run(Mission4 + Begin + "wait 6\nshow\ndrag 0 400\ntap HudScript.Shoot\nwait 5\nshow\n", Prefs()));

		Assert.Contains("Target Target1(Clone) hp 100: 53.8 m", s[0]); // walked on from 51.4 m
		Assert.Contains("Bar Alert: 100%", s[1]);
		Assert.Contains("Bar Health: 50%", s[1]); // two hits of 25
		Assert.Contains("Target Shooter2(Clone) hp 100: 40.3 m", s[1]); // ran to its firing point, 10 m closer
	}

	[Fact]
	public void TheLastTargetGoesDownInTheKillShotThenTheWinShowsTheRewardsSyncsThemUnlocksTheNextMissionAndAReplayPaysLess()
	{
		string prefs = GameRun.NewPrefs();
		string win = GameRun.Run(FirstMission + "drag 0 2\ntap HudScript.Shoot\nwait 1\nshow\nwait 8\nshow\nwait 10\nshow\ntap LevelWinFail.OnNext\nwait 1.5\nshow\n", prefs);
		var s = Screens(win);
		Assert.Contains("Target Target1(Clone) hp 100", s[0]); // the bullet is on its way in slow motion
		Assert.DoesNotContain("Text Bullets", s[0]); // the HUD makes way for the kill-shot camera
		Assert.Contains("Target Target1(Clone) hp 0", s[1]);
		Assert.Contains("Text WinMessage: MISSION COMPLETE\nText Cash: 195\n", s[2]);
		Assert.Contains("Text HeadShots: 1\nText TotalCash: 195\nText TotalCoins: 1\n", s[2]);
		Assert.Contains("Text NextButton: NEXT", s[2]);
		Assert.Contains("GameplayScene", s[3]); // next: the second tutorial mission
		Assert.Equal(2, s[3].Split("\nTarget ").Count(l => l.Contains("(Clone)")));
		string saved = File.ReadAllText(prefs);
		Assert.Contains("\"latest_level\":1,", saved);
		Assert.Contains("\"SERVER_CASH_AMOUNT\":395,", saved); // 200 + 195, credited by the server
		Assert.Contains("\"SERVER_GOLD_AMOUNT\":6,", saved); // 5 + the head shot

		string replay = GameRun.Run("wait 4\ntap BottomBarScript.onPlay\nwait 1\ntap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#1.OnLevelWindowClicked\n" +
			"tap MainMenu.OnPlayButtonPressedNew\nwait 5.5\n" + Begin + "drag 0 2\ntap HudScript.Shoot\nwait 19\nshow\n", prefs);
		s = Screens(replay);
		Assert.Contains("Text Cash: 195\n", s[0]);
		Assert.Contains("Text HeadShots: 0\nText TotalCash: 49\n", s[0]); // a quarter of the cash, no coins
		Assert.False(SoundManager.GetInstance().HarbourAmbience.isPlaying); // the kill shot stops the ambience
		Assert.Contains("\"SERVER_CASH_AMOUNT\":444,", File.ReadAllText(prefs));
	}

	[Fact]
	public void ACivilianKilledFailsTheMissionAndRetrySpendsEnergy()
	{
		string prefs = Prefs();
		var s = Screens(GameRun.Run(Mission4 + Begin + "drag 55 2\ntap HudScript.Shoot\nwait 5.5\nshow\ntap LevelWinFail.OnRetry\nwait 2\nshow\n", prefs));

		Assert.Contains("Text FailMessage: YOU HAVE BEEN KILLED\nText FailReason: You killed a Civillian\nText Cash: 0\n", s[0]);
		Assert.Contains("Text RetryButton: RETRY", s[0]);
		Assert.DoesNotContain("NextButton", s[0]);
		Assert.Contains("Level3\nText MissionTitle: Mission 4", s[1]);
		Assert.Contains("\"total_energy\":{\"f\":8}", File.ReadAllText(prefs)); // one for the start, one for the retry
	}

	[Fact]
	public void TheMissionFailsWhenThePlayerIsKilledTimeRunsOutOrATargetEscapes()
	{
		// Shot at, the shooter runs to its firing point and hits 25 a shot.
		string killed = GameRun.Run(Mission4 + Begin + "drag 0 400\ntap HudScript.Shoot\nwait 14\nshow\n", Prefs());
		Assert.Contains("Text FailMessage: YOU HAVE BEEN KILLED\nText FailReason: \n", Screens(killed)[0]);

		string late = GameRun.Run(Mission4 + Begin + "wait 48\nshow\n", Prefs());
		Assert.Contains("Text FailReason: Time is up\n", Screens(late)[0]);

		// The shooter down, Target4 runs for the exit and gets away.
		string prefs = Prefs();
		string escaped = GameRun.Run(Mission4 + Begin + ShooterHead + "tap HudScript.Shoot\nwait 5\nshow\nwait 14\nshow\n", prefs);
		var s = Screens(escaped);
		Assert.Contains("Target Target4(Clone) hp 100", s[0]);
		Assert.Contains("Text FailMessage:", s[1]);
		Assert.DoesNotContain("Target Target4", s[1]);
		Assert.Contains("\"SERVER_GOLD_AMOUNT\":5,", File.ReadAllText(prefs)); // the head shot of a lost mission pays no coin
	}

	[Fact]
	public void PauseStopsTheMissionResumeGoesOnRestartReloadsItAndQuitGoesToTheMenu()
	{
		string prefs = Prefs();
		var s = Screens(GameRun.Run(Mission4 + Begin + "wait 1\ntap HudScript.onPause\nwait 3\nshow\ntap HudScript.onPauseNo\nwait 1\nshow\n" +
			"tap HudScript.onRestart\nwait 1\nshow\n" + Begin + "tap HudScript.onPause\ntap HudScript.onPauseYes\nwait 2\nshow\n", prefs));

		Assert.Contains("Text Timer: 43\n", s[0]);
		Assert.Contains("Text Paused: PAUSED", s[0]);
		Assert.Contains("Text Timer: 42\n", s[1]);
		Assert.DoesNotContain("PAUSED", s[1]);
		Assert.Contains("Level3\nText MissionTitle: Mission 4", s[2]);
		Assert.StartsWith("Menu", s[3]);
		Assert.False(SoundManager.GetInstance().HarbourAmbience.isPlaying); // quitting stops every sound
		Assert.Contains("\"total_energy\":{\"f\":8}", File.ReadAllText(prefs));

		s = Screens(GameRun.Run(Mission4 + Begin + "wait 1\ntap HudScript.onPause\ntap HudScript.onRestart\nwait 3\nshow\n", Prefs(",\"total_energy\":{\"f\":1}")));
		Assert.Contains("Text Timer: 43\n", s[0]); // no energy to restart: still paused
	}

	[Fact]
	public void SwitchingTheGunTakesOutTheNextRifleWithItsOwnClip()
	{
		var s = Screens(GameRun.Run(Mission4 + Begin + "wait 1\ndrag 0 400\ntap HudScript.Shoot\ntap HudScript.Shoot\nshow\n" +
			"tap HudScript.SwitchGun\ntap HudScript.Shoot\nshow\n", Prefs()));

		Assert.Contains("Text Bullets: 2\n", s[0]);
		Assert.Contains("Text Bullets: 3\n", s[1]); // the second rifle's clip, one round spent
	}
}
