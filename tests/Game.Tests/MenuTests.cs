// The menu's jobs from the start command: the start, the menus and their back stack, choosing and starting a mission,
// refills, options, the top bar, rating, levelling up and the first-run tutorials.
using System;
using System.IO;
using System.Linq;
using Xunit;
using static GameRun;

/// <summary>
/// Each test drives a whole session through GameRun.Run and asserts on the printed screens, or on
/// Constants and PlayerPrefs, which keep the last run's values after Host.Run returns.
/// </summary>
public class MenuTests
{
	// Splash (2 s) -> LoadingScene -> Menu, whose bars come in 1 s after it loads.
	const string Open = "wait 4\n";

	[Fact]
	public void TheGameStartsBehindTheLoadingScreenAndOpensTheMainMenu()
	{
		// The tap comes before any wait; 2.04 s then lands just past the 2 s splash, so the first
		// show catches LoadingScene, and 2 s more reaches the menu.
		string output = GameRun.Run("tap BottomBarScript.onPlay\nwait 2.04\nshow\nwait 2\nshow\n");
		var s = Screens(output);

		Assert.Contains("tap: no active BottomBarScript", output); // tapped during the splash

		Assert.StartsWith("LoadingScene", s[0]);
		Assert.Contains("Text LoadingText: Loading.", s[0]);
		Assert.StartsWith("Menu", s[1]);
		// With an empty prefs file the bar starts at 5 coins, 200 cash, level 1 and 10 energy, the
		// baseline the refill and reward tests count from.
		Assert.Contains("Text Coins: 5\nText Cash: 200\nText XPLevel: 1\nText Energy: 10\n", s[1]);
		Assert.Contains("Text NextMission: Take out the targets at\nthe harbour.", s[1]);
		Assert.Contains("Text MissionsCleared: 0/25", s[1]);
	}

	[Fact]
	public void TheMenusOpenAndGoBackThroughTheBackStack()
	{
		// Five shows: the episode screen, mission 1, then three backs; the third back finds the
		// main menu already at the bottom of the stack.
		var s = Screens(GameRun.Run(Open + "tap BottomBarScript.onPlay\nwait 1\nshow\ntap GameModes.OnEpisode 1\nwait 1\nshow\n" +
			"tap BackButtonScript.OnBack\nwait 1\nshow\ntap BackButtonScript.OnBack\nwait 1\nshow\ntap BackButtonScript.OnBack\nwait 1\nshow\n", Prefs(Played)));

		Assert.Contains("Text Title: EPISODE 1", s[0]);
		Assert.DoesNotContain("PlayerName", s[0]);
		Assert.Contains("Text Title: Mission 1\nText Reward: 100", s[1]);
		Assert.DoesNotContain("EPISODE 1", s[1]);
		Assert.Contains("EPISODE 1", s[2]);
		Assert.DoesNotContain("Mission 1", s[2]);
		Assert.Contains("Text PlayerName: Player", s[3]);
		Assert.DoesNotContain("EPISODE 1", s[3]);
		Assert.Equal(s[3], s[4]); // nothing left to go back to

		// A second session uses MainMenuManager's back handler instead of BackButtonScript, each
		// back coming right after one screen was opened.
		s = Screens(GameRun.Run(Open + "tap MainMenuManager.OnMissionsScreen\nwait 1\ntap MainMenuManager.OnBackButtonPressed\nwait 1\nshow\n" +
			"tap MainMenuManager.UpgradeTutorialRedirection\nwait 1\ntap MainMenuManager.OnBackButtonPressed\nwait 1\nshow\n", Prefs(Played)));
		Assert.DoesNotContain("EPISODE 1", s[0]); // back closes the missions screen
		Assert.Contains("Text PlayerName: Player", s[0]);
		Assert.DoesNotContain("UpgradeLabel", s[1]); // and the upgrades the tutorial opened
		Assert.Contains("Text CampaignProgress:", s[1]);
	}

	[Fact]
	public void AChosenMissionShowsItsDetailsAndLockedOnesCannotBeChosen()
	{
		// latest_level 2 counts two missions cleared, so mission 3 is the newest unlocked one: #3
		// can be chosen and #4 reports a non-interactable button.
		string output = GameRun.Run(Open + "show\ntap GameModesScript.onCampaignButton\nwait 1\ntap GameModes.OnEpisode 1\nwait 1\n" +
			"tap Sniper3DLevelWindow#3.OnLevelWindowClicked\ntap Sniper3DLevelWindow#4.OnLevelWindowClicked\n", Prefs(Played + ",\"latest_level\":2"));

		Assert.Contains("Text MissionsCleared: 2/25", output);
		Assert.Contains("Text NextMission: Take out the targets at\nthe rail yard.", output);
		Assert.Contains("tap: Sniper3DLevelWindow#4's button is not interactable", output);
		// These values come from choosing #3 alone, since the tap on the locked #4 changed
		// nothing.
		Assert.Equal(3, Constants.Selected_Level);
		Assert.Equal("Mission 3", Constants.MissionTitle);
		Assert.Equal("The targets are at the rail yard.", Constants.Intel);
		Assert.Equal(140, Constants.CashReward);
		Assert.Equal(30, Constants.Level_XP);
		Assert.Contains("Text MissionsCleared: 25/25", GameRun.Run(Open + "show\n", Prefs(Played + ",\"latest_level\":25")));
	}

	const string ChooseMissions = Open + "tap BottomBarScript.onPlay\nwait 1\ntap GameModes.OnEpisode 1\n";
	const string ChooseFirst = ChooseMissions + "tap Sniper3DLevelWindow.OnLevelWindowClicked\n";

	[Fact]
	public void StartingAMissionSpendsOneEnergyAfterTheServerSyncAndLoadsItsScene()
	{
		// The missions screen has the latest unlocked mission selected.
		var s = Screens(GameRun.Run(Open + "tap BottomBarScript.onPlay\nwait 1\ntap MainMenu.OnPlayButtonPressedNew\ntap MainMenu.OnPlayButtonPressedNew\nwait 1\nshow\nwait 3\nshow\n", Prefs(Played + ",\"latest_level\":1")));

		// The play button was tapped twice, yet energy fell only from 10 to 9, so the second tap
		// spent nothing.
		Assert.Contains("Text Energy: 9\n", s[0]);
		Assert.StartsWith("Level1", s[1]);

		// total_energy is saved as an object with an f member; at 0 the play press leaves the game
		// on the menu with the refill panel open.
		s = Screens(GameRun.Run(ChooseFirst + "wait 1\ntap MainMenu.OnPlayButtonPressedNew\nwait 4\nshow\ntap GetMoreEnergyScript.OnCancel\nwait 1\nshow\n", Prefs(Played + ",\"total_energy\":{\"f\":0}")));
		Assert.StartsWith("Menu", s[0]);
		Assert.Contains("Text EnergyNotFull: Refill energy for 10 coins", s[0]);
		Assert.DoesNotContain("EnergyNotFull", s[1]); // cancel closes the panel it opened
		Assert.Contains("Text Title: Mission 1\n", s[1]);
	}

	[Fact]
	public void EnergyIsRefilledForTenCoinsAndTooFewCoinsOpenTheCoinOffer()
	{
		const string Refill = Open + "tap TopBarScript.OnEnergyPressed\nwait 1\ntap GetMoreEnergyScript.OnEnergyRefillPressed\nwait 1\nshow\n";
		// 25 coins less the 10 for the refill leaves 15, and energy goes from 5 to 10.
		var s = Screens(GameRun.Run(Refill, Prefs(Played + ",\"total_energy\":{\"f\":5},\"SERVER_GOLD_AMOUNT\":25")));
		Assert.Contains("Text Coins: 15\nText Cash: 200\nText XPLevel: 1\nText Energy: 10\n", s[0]);

		// With the default 5 coins the refill fails: energy stays 5, the refill panel gives way to
		// the coin offer, and the health refill path opens the same offer.
		s = Screens(GameRun.Run(Refill + "tap MainMenu.OnHealthPressed\nwait 1\ntap MainMenu.OnHealthRefillPressed\nwait 1\nshow\n", Prefs(Played + ",\"total_energy\":{\"f\":5}")));
		Assert.Contains("Text Coins: 5\nText Cash: 200\nText XPLevel: 1\nText Energy: 5\n", s[0]);
		Assert.Contains("Text CoinsOfferTitle: Get more coins", s[0]);
		Assert.DoesNotContain("EnergyNotFull", s[0]);
		Assert.Contains("Text CoinsOfferTitle: Get more coins", s[1]);
	}

	[Fact]
	public void SoundMusicAndNotificationChoicesAreKeptAcrossARestart()
	{
		// Both sessions share one prefs file: the first turns all three off, the second starts
		// from off and its taps turn them back on.
		string prefs = Prefs(Played);
		string first = GameRun.Run(Open + "tap MainMenu.OnSoundsPressed\ntap MainMenu.OnMusicPressed\ntap MainMenu.OnNotificationPressed\nshow\n", prefs);
		string again = GameRun.Run(Open + "tap MainMenu.OnSoundsPressed\ntap MainMenu.OnMusicPressed\ntap MainMenu.OnNotificationPressed\nshow\n", prefs);

		Assert.Contains("Text SoundLabel: Sounds / Off\nText MusicLabel: Music / Off\nText NotificationLabel: Notification / Off", first);
		Assert.Contains("Text SoundLabel: Sounds / On\nText MusicLabel: Music / On\nText NotificationLabel: Notification / On", again);
	}

	[Fact]
	public void TheTopBarShowsTheSavedProgressAndFollowsARewardedCoin()
	{
		string output = GameRun.Run(Open + "show\ntap TopBarScript.OnRewardedVideoButton\nshow\n",
			Prefs(Played + ",\"SERVER_GOLD_AMOUNT\":12,\"SERVER_CASH_AMOUNT\":340,\"SERVER_XP_AMOUNT\":35,\"total_energy\":{\"f\":7}"));
		var s = Screens(output);

		Assert.Contains("Text Coins: 12\nText Cash: 340\nText XPLevel: 3\nText Energy: 7\n", s[0]);
		Assert.Contains("Bar XPBar: 10%", output); // 35 XP: 5 of the 50 from level 3 to 4
		// The rewarded video adds one coin, 12 to 13.
		Assert.Contains("Text Coins: 13\n", s[1]);
	}

	// Mission 3 lost by a head shot at the civilian in the middle, then the result screen's main menu.
	const string LostToMenu = ChooseMissions + "tap Sniper3DLevelWindow#3.OnLevelWindowClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5\n" +
		"tap HudScript.OnBeginPressed\nwait 1\ndrag 0 2.4\ntap HudScript.Shoot\nwait 10\ntap LevelWinFail.OnMainMenu\n";

	[Fact]
	public void RatingTheGameWhenAskedGivesThirtyCoinsOnce()
	{
		// latest_level 6 is progress enough for the rating prompt; the last run below, at 5, gets
		// none.
		string prefs = Prefs(Played + ",\"latest_level\":6,\"unlocked_sniper_level\":7");
		string output = GameRun.Run(LostToMenu + "wait 7\nshow\ntap RateUsScript.OnYes\nwait 1\nshow\ntap MainMenu.OnFBLikePressed\n", prefs);

		Assert.Contains("Text RateUsTitle: Enjoying the game? Rate us!", output);
		Assert.Contains("OpenURL: market://details?id=com.example.sniper", output);
		Assert.Contains("OpenURL: https://www.facebook.com/ExampleGameStudio", output);
		// The 5 coins of the fresh profile plus 30 for rating give 35, both saved and shown on the
		// menu.
		Assert.Contains("\"SERVER_GOLD_AMOUNT\":35", File.ReadAllText(prefs));
		Assert.Contains("Text Coins: 35\n", Screens(output)[1]);
		// Same prefs file again: having rated once, the prompt does not return.
		Assert.DoesNotContain("RateUsTitle", GameRun.Run(LostToMenu + "wait 7\nshow\n", prefs));
		Assert.DoesNotContain("RateUsTitle", GameRun.Run(LostToMenu + "wait 7\nshow\n", Prefs(Played + ",\"latest_level\":5")));
	}

	[Fact]
	public void ALevelUpShowsItsPanelAndGivesACoinAndFullEnergy()
	{
		// Mission 1 won by a head shot (100 XP), NEXT, then the next mission left from the pause menu.
		const string WonThenLeft = ChooseMissions + "tap Sniper3DLevelWindow#1.OnLevelWindowClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5\n" +
			"tap HudScript.OnBeginPressed\nwait 1\ndrag 0 2.4\ntap HudScript.Shoot\nwait 20\ntap LevelWinFail.OnNext\nwait 2\ntap HudScript.onPause\ntap HudScript.onPauseYes\nwait 7\nshow\n";
		// XP 15 + 100 = 115 crosses into level 4; the cash is 200 + 195.
		var s = Screens(GameRun.Run(WonThenLeft + "tap LevelUpScript.OnProceed\nwait 1\nshow\n", Prefs(Played + ",\"SERVER_XP_AMOUNT\":15,\"total_energy\":{\"f\":4}")));

		Assert.Contains("Text LevelUpTitle: Level up!\nText Level: 4\nText Reward: 1", s[0]);
		Assert.Contains("Text Coins: 7\nText Cash: 395\nText XPLevel: 4\nText Energy: 10\n", s[0]); // 5, the head shot and the level's
		Assert.Contains("Text Title: EPISODE 1", s[0]); // back on the missions screen
		Assert.DoesNotContain("Level up!", s[1]);

		// From 160 XP the same 100 XP stays within level 5, so no panel, one coin fewer and no
		// refill: energy ends at 3.
		s = Screens(GameRun.Run(WonThenLeft, Prefs(Played + ",\"SERVER_XP_AMOUNT\":160,\"total_energy\":{\"f\":4}")));
		Assert.DoesNotContain("Level up!", s[0]);
		Assert.Contains("Text Coins: 6\nText Cash: 395\nText XPLevel: 5\nText Energy: 3\n", s[0]);
	}

	[Fact]
	public void TheFirstRunPointsAtPlayWhichStartsTheTutorialMissionWithoutEnergy()
	{
		string prefs = NewPrefs();
		// On a fresh profile play goes straight to GameplayScene within 0.1 s, with mission 1's
		// details set.
		var s = Screens(GameRun.Run(Open + "show\ntap BottomBarScript.onPlay\nwait 0.1\nshow\n", prefs));

		Assert.Contains("Text PlayHint: Tap PLAY to start your first mission", s[0]);
		Assert.StartsWith("GameplayScene", s[1]);
		Assert.Equal(1, Constants.Selected_Level);
		Assert.Equal(100, Constants.CashReward);
		Assert.Equal("Take out the targets at the harbour.", Constants.Level_Message);
		// Energy is still the starting 10: the tutorial mission spends none.
		Assert.Equal(10f, UnityEngine.PlayerPrefs.GetFloat("total_energy"));

		s = Screens(GameRun.Run(Open + "show\n", prefs)); // done only at TapStart, from the missions list
		Assert.Contains("Text PlayHint: Tap PLAY to start your first mission", s[0]);

		// Another fresh profile, this time through OnPlayButtonPressed rather than
		// OnPlayButtonPressedNew, lands in Level0.
		string output = GameRun.Run(Open + "tap MainMenu.OnPlayButtonPressed\nwait 1\nshow\n");
		Assert.StartsWith("Level0", Screens(output)[0]);
		Assert.DoesNotContain("Current Gun", output); // the tutorial mission needs no mission start from the server
	}

	[Fact]
	public void TheFirstEnergyRefillIsFreeAndOnlyBelowFullEnergy()
	{
		const string Refill = Open + "tap TopBarScript.OnEnergyPressed\nwait 1\nshow\ntap GetMoreEnergyScript.OnEnergyRefillPressed\nwait 1\nshow\n";
		// Without Played the energy refill tutorial is not done, so the first refill is free:
		// energy 3 to 10 and coins stay at 5.
		var s = Screens(GameRun.Run(Refill, Prefs("\"total_energy\":{\"f\":3}")));

		Assert.Contains("Text RefillHint: Tap on Refill Button to Refill Energy For Free\nText RefillButtonLabel: FREE", s[0]);
		Assert.Contains("Text Coins: 5\nText Cash: 200\nText XPLevel: 1\nText Energy: 10\n", s[1]);

		// Prefs("") writes {}, whose default energy is full, so the panel says so and offers
		// nothing free.
		s = Screens(GameRun.Run(Refill, Prefs("")));
		Assert.Contains("Text EnergyFull: Energy is full", s[0]);
		Assert.DoesNotContain("FREE", s[0]);
	}

	[Fact]
	public void AnUnreachableServerShowsTheErrorAndItsRetryStartsTheMission()
	{
		GameRun.StartServer();
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		var input = new Script(ChooseFirst + "tap MainMenu.OnPlayButtonPressedNew\nwait 1\nshow\nserver up\ntap ErrorScreenHandler.OnRetry\nwait 4\nshow\n",
			() => Environment.SetEnvironmentVariable("GAME_SERVER_URL", url));
		// Set up by hand like GameRun.Run, since the custom reader and the unreachable server
		// address cannot go through it.
		GameRun.FreshStatics();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:9/");
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Prefs(Played));
		var output = new StringWriter();
		try { Host.Run(input, output); }
		finally { Environment.SetEnvironmentVariable("GAME_SERVER_URL", url); }

		var s = Screens(output.ToString());
		Assert.Contains("Text ErrorMessage: Could not reach the server.", s[0]);
		// Energy is untouched by the failed sync and drops to 9 only once the retry starts the
		// mission.
		Assert.Contains("Text Energy: 10\n", s[0]);
		Assert.StartsWith("Level0", s[1]);
		Assert.Equal(9f, UnityEngine.PlayerPrefs.GetFloat("total_energy"));
	}

	/// <summary>Typed commands; the line "server up" runs the action instead of reaching the game.</summary>
	class Script : TextReader
	{
		readonly StringReader lines; readonly Action serverUp;
		public Script(string text, Action serverUp) { lines = new StringReader(text); this.serverUp = serverUp; }
		public override string ReadLine()
		{
			string line = lines.ReadLine();
			// Other lines, and the null that ends the input, pass through unchanged.
			if (line != "server up") return line;
			serverUp();
			// The host gets an empty line where the server-up line stood.
			return "";
		}
	}
}
