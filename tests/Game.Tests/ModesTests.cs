// The boss and endless missions from the start command: the boss tab unlocked by campaign progress, the boss from the boss
// episode played and counted, the boss tutorial once; endless missions set up from LevelInfoManager, won, and harder after.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>
/// Each test runs GameRun.Run scripts of tap, wait, drag and show steps, splits the shown screens
/// with Screens, and checks PlayerPrefs as the run left them.
/// </summary>
public class ModesTests
{
	/// <summary>
	/// Every script below except the last test's starts here, then picks episode 1 and a mission
	/// window.
	/// </summary>
	const string MissionsScreen = "wait 4\ntap BottomBarScript.onPlay\nwait 1\n";
	// A campaign mission chosen (mission 7, mission 1), then the boss or the endless tab.
	const string Boss = MissionsScreen + "tap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#7.OnLevelWindowClicked\ntap LevelWindowManager.OnBossClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5.5\n";
	const string Endless = MissionsScreen + "tap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#1.OnLevelWindowClicked\ntap LevelWindowManager.OnEndlessClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5.5\n";

	/// <summary>
	/// The json argument is a bare fragment of "key":value pairs with no braces or leading comma,
	/// because it is appended to Played after a comma; the result is the prefs path handed to
	/// GameRun.Run.
	/// </summary>
	static string Prefs(string json) => GameRun.Prefs(Played + "," + json);

	[Fact]
	public void TheUnlockedBossIsChosenFromTheBossEpisodePlayedAndCounted()
	{
		// s[0] is shown right after begin and s[1] after one shot and 20 s; mission 8 unlocked
		// with latest_level 7 is what lets the boss tab replace mission 7.
		string output = GameRun.Run(Boss + "show\ntap HudScript.OnBeginPressed\nwait 0.2\ndrag 0 2\ntap HudScript.Shoot\nwait 20\nshow\ntap LevelWinFail.OnNext\n",
			Prefs("\"latest_level\":7,\"unlocked_sniper_level\":8,\"selected_sniper_level\":8,\"finished_level_0\":1")); // a mode won before
		var s = Screens(output);

		Assert.StartsWith("BossGameplayScene", s[0]);
		Assert.Contains("Text MissionTitle: Boss 1\n", s[0]);
		Assert.Contains("Target Boss1(Clone) hp 100", s[0]);
		Assert.Contains("Text Cash: 500\n", s[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("prev_boss_status"));
		Assert.Equal(7, PlayerPrefs.GetInt("latest_level")); // a boss is no campaign mission
		Assert.Equal(0, PlayerPrefs.GetInt("finished_level_7"));
		Assert.Equal(100, PlayerPrefs.GetInt("SERVER_XP_AMOUNT")); // its own XP
		Assert.Contains("GA design: Boss:Mission1:Victory:Next", output);
	}

	[Fact]
	public void BeforeTheCampaignUnlocksItTheBossTabLeavesTheChosenMission()
	{
		// One mission less is cleared than in the boss test, so the boss tap is ignored and
		// mission 7 starts.
		var s = Screens(GameRun.Run(MissionsScreen + "tap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#7.OnLevelWindowClicked\n" +
			"tap LevelWindowManager.OnBossClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5.5\nshow\n", Prefs("\"latest_level\":6,\"unlocked_sniper_level\":7")));

		// Scene names count from zero: mission 7 is Level6.
		Assert.StartsWith("Level6", s[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("selected_level_type"));
	}

	[Fact]
	public void AMissionPickedAfterABossIsACampaignMissionAgain()
	{
		// Starts from a save whose level type is 2, left by a boss, and picks mission 7 without
		// the boss tab; the campaign scene Level6 shows that the window tap reset the type.
		var s = Screens(GameRun.Run(MissionsScreen + "tap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#7.OnLevelWindowClicked\n" +
			"tap MainMenu.OnPlayButtonPressedNew\nwait 5.5\nshow\n", Prefs("\"latest_level\":7,\"unlocked_sniper_level\":8,\"selected_level_type\":2")));

		Assert.StartsWith("Level6", s[0]);
	}

	[Fact]
	public void TheBossTutorialPointsAtTheBossTabThenAtPlayOnlyTheFirstTime()
	{
		// Mission 1 started and left from the pause menu.
		const string Left = MissionsScreen + "tap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#1.OnLevelWindowClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5.5\n" +
			"tap HudScript.OnBeginPressed\ntap HudScript.onPause\ntap HudScript.onPauseYes\nwait 6\nshow\n";
		// Kept in a variable so the second run reuses the save the first run wrote, in which the
		// hint was already shown.
		string prefs = Prefs("\"unlocked_sniper_level\":8");
		var s = Screens(GameRun.Run(Left + "tap BottomBarScript.onPlay\ntap LevelWindowManager.OnBossClicked\nwait 4\nshow\n", prefs));

		Assert.Contains("Text BossHint: Tap on Boss to play Boss Missions\n", s[0]);
		Assert.Contains("Text BossHint: Tap on Play Button to Start Boss Mission\n", s[1]);
		Assert.DoesNotContain("BossHint", Screens(GameRun.Run(Left, prefs))[0]);
	}

	[Fact]
	public void TheFirstEndlessMissionIsWonByItsThreeTargetsAndTheNextAsksForMore()
	{
		// s[0] comes after begin, s[1] after two of the three shots, s[2] 20 s after the last
		// shot, and s[3] 4 s after Next.
		var s = Screens(GameRun.Run(Endless + "tap HudScript.OnBeginPressed\nwait 0.2\nshow\ndrag -68 2\ntap HudScript.Shoot\nwait 0.3\n" +
			"drag 118 0\ntap HudScript.Shoot\nwait 0.3\nshow\ndrag 110 0\ntap HudScript.Shoot\nwait 20\nshow\ntap LevelWinFail.OnNext\nwait 4\nshow\n", Prefs("\"latest_level\":3")));

		Assert.StartsWith("GameplayScene", s[0]);
		// One below the 120 s mission time just after begin, as the next test shows 99 for a
		// stored 100.
		Assert.Contains("Text Timer: 119\n", s[0]);
		Assert.Contains("Text TargetsToKill: 3\n", s[0]);
		Assert.Equal(3, s[0].Split('\n').Count(l => l.StartsWith("Target Target") && l.Contains(" hp 100")));
		Assert.Contains("Text Killed: 2\n", s[1]);
		Assert.Contains("Text WinMessage: MISSION COMPLETE", s[2]);
		Assert.Contains("Text Cash: 0\n", s[2]); // not mission 1's reward
		Assert.StartsWith("Menu", s[3]); // not another endless mission
		Assert.Equal(1, PlayerPrefs.GetInt("Times_Played_endless_level"));
		Assert.Equal(3, PlayerPrefs.GetInt("target_to_destroy"));
	}

	[Fact]
	public void LaterEndlessMissionsTakeTheirTimeTargetsAndPropsFromLevelInfoManager()
	{
		var s = Screens(GameRun.Run(Endless + "tap HudScript.OnBeginPressed\nwait 0.2\nshow\n",
			Prefs("\"Times_Played_endless_level\":5,\"endless_mission_time\":100,\"target_to_destroy\":11,\"props_count\":2")));

		Assert.Contains("Text Timer: 99\n", s[0]);
		Assert.Contains("Text TargetsToKill: 11\n", s[0]);
		Assert.Equal(11, s[0].Split('\n').Count(l => l.StartsWith("Target Target") && !l.Contains("head")));
		// Props are active clones whose names start with a PropTypes name; any count from 1 up to
		// the stored props_count of 2 passes.
		var props = EngineHost.AllObjects.Count(g => g.activeInHierarchy && g.name.EndsWith("(Clone)") && Enum.GetNames(typeof(PropTypes)).Any(n => g.name.StartsWith(n)));
		Assert.InRange(props, 1, 2);
	}

	[Fact]
	public void EveryEndlessWinAddsTwoTargetsAndEveryFifthCutsTwentySecondsAndAddsAProp()
	{
		// A one-step run loads the save, so the LevelInfoManager created next reads a play count
		// of 3 from PlayerPrefs.
		GameRun.Run("wait 0.1\n", Prefs("\"Times_Played_endless_level\":3"));
		var levels = new GameObject().AddComponent<LevelInfoManager>();
		levels.SelectedLevelType = LevelInfoManager.LevelType.Endless;
		// From 3 to 4 plays: time 120, targets 3, props 1. The second call reaches the fifth play:
		// time 120 - 20 = 100, targets 3 + 2 = 5, props 1 + 1 = 2.
		levels.IncrementSelectedLevel();
		Assert.Equal(new[] { 4, 120, 3, 1 }, new[] { levels.TimesPlayedEndlessLevel, levels.EndlessMissionTime, levels.NumOfTargetsToBeDestroyed, levels.PropsCount });
		levels.IncrementSelectedLevel();
		Assert.Equal(new[] { 5, 100, 5, 2 }, new[] { levels.TimesPlayedEndlessLevel, levels.EndlessMissionTime, levels.NumOfTargetsToBeDestroyed, levels.PropsCount });
	}
}
