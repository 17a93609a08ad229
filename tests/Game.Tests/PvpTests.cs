// PvP from the start command: two energy from the menu, the search and the countdown, a match against three bots that
// shoot each other and then the player, the result's rank and kills, back to the menu.
using System.IO;
using System.Linq;
using Xunit;
using static GameRun;

public class PvpTests
{
	// From the game modes: the match scene loads 1 s after the tap, searches 5 s, counts down 3 s.
	const string PvP = "wait 4\ntap GameModesScript.onPvPButton\n";
	// The bots stand 50 m ahead at 11.3° left, straight ahead and 11.3° right: the middle one's head, then the left one's
	// body twice, then the right one's head in the kill shot.
	const string KillAll = "drag 0 2\ntap HudScript.Shoot\nwait 1\ndrag -136 -3\ntap HudScript.Shoot\nwait 0.5\ntap HudScript.Shoot\nwait 1\n" +
		"drag 271 3\ntap HudScript.Shoot\nwait 20\n";

	// Missions 1-5 cleared, PvP unlocked.
	static string Prefs(string json = "") => GameRun.Prefs(Played + ",\"latest_level\":5,\"unlocked_sniper_level\":6,\"selected_sniper_level\":6" + json);

	[Fact]
	public void PvPSpendsTwoEnergySearchesForAnOpponentAndCountsDownToTheMatch()
	{
		var s = Screens(GameRun.Run(PvP + "wait 0.5\nshow\nwait 1\nshow\nwait 5\nshow\nwait 3\nshow\n", Prefs()));

		Assert.Contains("Text Energy: 8\n", s[0]);
		Assert.Contains("Text SearchStatus: Searching For Opponent.\n", s[1]);
		Assert.Contains("Text CountDownTitle: THE MATCH WILL BEGIN IN\nText CountDown: 3\n", s[2]);
		Assert.Contains("Text Player1Name: Player\nText Player1Rank: 1\nText Player1Gun: Hunter\n", s[2]); // the menu's player name
		Assert.Contains("Text Player2Name: Hawkeye\n", s[2]); // a name and a gun of play/data/PVPScript.json
		Assert.Contains("Text OpponentsLeft: 3\n", s[3]);
		Assert.DoesNotContain("CountDown", s[3]);
		Assert.Equal(3, s[3].Split("\nTarget Bot ").Length - 1);
	}

	[Fact]
	public void WithLessThanTwoEnergyPvPOpensTheEnergyPanel()
	{
		var s = Screens(GameRun.Run(PvP + "wait 2\nshow\n", Prefs(",\"total_energy\":{\"f\":1}")));

		Assert.StartsWith("Menu", s[0]);
		Assert.Contains("Text Energy: 1\n", s[0]);
		Assert.Contains("Text EnergyNotFull: Refill energy for 10 coins", s[0]);
	}

	[Fact]
	public void WhileLockedThePvPButtonsShowTheUnlockMessageAndStartNothing()
	{
		var s = Screens(GameRun.Run(PvP + "wait 2\nshow\ntap BottomBarScript.onPlay\nwait 1\ntap GameModesScript.onPvPFromMission\nwait 7\nshow\n", GameRun.Prefs(Played)));

		Assert.Contains("Text PvPLocked: Clear 5 missions to unlock PvP", s[0]);
		Assert.Contains("Text Energy: 10\n", s[1]);
		Assert.StartsWith("Menu", s[1]);
	}

	[Fact]
	public void BotsShootEachOtherThenTheLastOneKillsThePlayer()
	{
		string output = GameRun.Run(PvP + "wait 31\nshow\nwait 80\nshow\ntap LevelWinFail.OnMainMenu\nwait 3\nshow\n", Prefs());
		var s = Screens(output);

		Assert.Contains("Bot 3 killed Bot 1\n", output);
		Assert.Contains("Text OpponentsLeft: 2\n", s[0]);
		Assert.Contains("Target Bot 3 hp 50:", s[0]);
		Assert.Contains("Text FailMessage: MISSION FAILED\n", s[1]);
		Assert.Contains("Text Rank: # 2\nText Kills: 0\n", s[1]); // the last bot standing is first
		Assert.StartsWith("Menu", s[2]);
	}

	[Fact]
	public void KillingEveryBotWinsRankOneWithTheKillsAndLeavesTheCampaignAsItWas()
	{
		string prefs = Prefs();
		// From the missions screen with mission 3 chosen: the search in the menu, then the countdown.
		var s = Screens(GameRun.Run("wait 4\ntap BottomBarScript.onPlay\nwait 1\ntap GameModes.OnEpisode 1\ntap Sniper3DLevelWindow#3.OnLevelWindowClicked\n" +
			"tap GameModesScript.onPvPFromMission\nwait 12\n" + KillAll + "show\ntap LevelWinFail.OnMainMenu\nwait 3\nshow\n", prefs));

		Assert.Contains("Text Rank: # 1\nText Kills: 3\nText HeadShotKills: 2\n", s[0]);
		Assert.DoesNotContain("Text Cash:", s[0]);
		Assert.StartsWith("Menu", s[1]);
		Assert.Contains("Text MissionsCleared: 5/25", s[1]);
		string saved = File.ReadAllText(prefs);
		Assert.Contains("\"latest_level\":5,", saved);
		Assert.Contains("\"selected_sniper_level\":6,", saved);
		Assert.Contains("\"pvp_leaderboard_score\":3", saved);
		Assert.Contains("\"SERVER_CASH_AMOUNT\":200,", saved); // nor mission 3's reward
		Assert.DoesNotContain("finished_level_3", saved);
	}
}
