// The store's jobs from the start command: browsing, buying and equipping guns, real-money purchases (billing answers
// unpaid), part upgrades, rewarded videos, ads, the offers during missions and the test screens; then the rules they
// rest on: prices and currencies, upgrade prices, levels and timers, and the offer's choice of gun.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>
/// Each test scripts runs with GameRun.Run and checks screens, log lines and PlayerPrefs; runs that
/// share one prefs path start from the save the previous run wrote.
/// </summary>
public class StoreTests
{
	// Splash, loading, the menu; then the missions screen with its bottom bar (store, upgrades).
	const string Missions = "wait 4\ntap BottomBarScript.onPlay\nwait 1\ntap GameModes.OnEpisode 1\nwait 1\n";
	const string Store = Missions + "tap LevelScreenBottomBarScript.OnStoreButton\nwait 2\n";
	const string Upgrades = Missions + "tap Sniper3DLevelWindow.OnLevelWindowClicked\ntap LevelScreenBottomBarScript.onUpgradesButton\nwait 2\n";
	/// <summary>
	/// Picks mission window #n, plays, and taps begin 1 s later; n is the mission's number as
	/// shown, not its scene index.
	/// </summary>
	static string Mission(int n) => Missions + "tap Sniper3DLevelWindow#" + n + ".OnLevelWindowClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5\ntap HudScript.OnBeginPressed\nwait 1\n";
	// Mission 1 won with a head shot at its one target; mission 3 lost by a head shot at the civilian in the middle.
	static readonly string Won = Mission(1) + "drag 0 2.4\ntap HudScript.Shoot\nwait 20\n";
	static readonly string Lost = Mission(3) + "drag 0 2.4\ntap HudScript.Shoot\nwait 10\n";

	/// <summary>
	/// Adds the store tutorial flag after Played and appends the fragment only when it is
	/// non-empty, so no stray comma is left.
	/// </summary>
	static string Prefs(string json = "") => GameRun.Prefs(Played + ",\"SNIPER3D_STORE_TUTORIAL\":1" + (json == "" ? "" : "," + json));
	/// <summary>
	/// Counts output lines beginning with the text, for log events such as declined purchases that
	/// must appear an exact number of times.
	/// </summary>
	static int Count(string output, string line) => output.Split('\n').Count(l => l.StartsWith(line));
	static int Pref(string key) => PlayerPrefs.GetInt(key);
	/// <summary>
	/// Edits the save file between runs: parses it as one JSON object, replaces or adds the key and
	/// writes it back, so the next run with that path starts with the new value.
	/// </summary>
	static void SetPref(string prefs, string key, JToken value)
	{
		var saved = JObject.Parse(File.ReadAllText(prefs));
		saved[key] = value;
		File.WriteAllText(prefs, saved.ToString());
	}

	[Fact]
	public void AGunChosenInTheStoreIsEquippedKeptAndCarriedIntoMissions()
	{
		// In the store, sniper button n shows gun n-1: button 4 is the locked Longshot, and button
		// 3 is the Marksman this save owns through gun_unlocked_2, which is why selected_sniper
		// ends as 2.
		string prefs = Prefs("\"gun_unlocked_2\":1,\"latest_level\":1");
		var s = Screens(GameRun.Run(Store + "show\ntap NewStoreScript.onSniperButton 4\nwait 1.5\ntap NewStoreScript.OnSelectGun\nshow\n" +
			"tap NewStoreScript.onSniperButton 3\nwait 1.5\nshow\ntap NewStoreScript.OnSelectGun\nwait 1\nshow\n", prefs));

		Assert.Contains("Text GunName: Hunter\nText Damage: 50", s[0]);
		Assert.Contains("Text EquippedTag: EQUIPPED\nText UpgradesButton: UPGRADES", s[0]);
		Assert.Contains("Text GunName: Longshot\nText GunPrice: 600 coins\nText Damage: 90", s[1]); // locked: equipping it does nothing
		Assert.Contains("Text BuyButton: BUY", s[1]);
		Assert.Contains("Text GunName: Marksman", s[2]);
		Assert.Contains("Text EquipButton: EQUIP", s[2]);
		Assert.DoesNotContain("GunName", s[3]); // back on the missions screen
		Assert.Equal(2, Pref("selected_sniper"));

		// The same prefs path, so the Marksman equipped in the first run is the gun carried into
		// mission 2.
		s = Screens(GameRun.Run(Mission(2) + "show\n", prefs));
		Assert.Contains("Text ClipSize: 5", s[^1]); // the Marksman's magazine and scope, not the Hunter's 4 and 4x
		Assert.Contains("Text ZoomMax: 6x", s[^1]);

		// A fresh save with the Hunter equipped; picking and equipping from the gun shop must also
		// end at selected_sniper 2.
		GameRun.Run(Missions + "tap GunShopController.OnGunShopButton\ntap GunShopController.OnGunButton 3\ntap GunShopController.OnEquipButton\n", Prefs("\"gun_unlocked_2\":1"));
		Assert.Equal(2, Pref("selected_sniper")); // the gun the upgrade screen's shop list shows
	}

	[Fact]
	public void BuyingAGunTakesItsPriceAndWithTooLittleOnlyTheCoinOfferOpens()
	{
		// Button 3 is the Marksman: 500 coins less 300 leaves 200, and gun_unlocked_2 is set. The
		// second run has only 200 coins for the 600-coin Longshot on button 4, so nothing is spent
		// and one coin pack is requested.
		var s = Screens(GameRun.Run(Store + "tap NewStoreScript.onSniperButton 3\nwait 1.5\ntap NewStoreScript.OnBuyGun\nwait 1.5\nshow\n",
			Prefs("\"latest_level\":1,\"SERVER_GOLD_AMOUNT\":500")));
		Assert.Contains("Text Coins: 200\nText Cash: 200", s[0]);
		Assert.Contains("Text EquipButton: EQUIP", s[0]);
		Assert.Equal(1, Pref("gun_unlocked_2"));

		string output = GameRun.Run(Store + "tap NewStoreScript.onSniperButton 4\nwait 1.5\ntap NewStoreScript.OnBuyGun\nwait 1.5\nshow\n",
			Prefs("\"latest_level\":1,\"SERVER_GOLD_AMOUNT\":200"));
		s = Screens(output);
		Assert.Equal(1, Count(output, "IAP: purchaseFailedEvent")); // one coin pack asked for, and declined
		Assert.Contains("Text CoinsOfferTitle: Get more coins", s[0]);
		Assert.Contains("Text Coins: 200\nText Cash: 200", s[0]);
		Assert.Equal(0, Pref("gun_unlocked_3"));
	}

	[Fact]
	public void RealMoneyPacksAreDeclinedAndGrantNothing()
	{
		// Billing refuses the gold pack, so the balances stay at the 5 coins and 200 cash that the
		// default save shows in other tests too.
		string output = GameRun.Run(Store + "tap IAPScreenManager.GoldOfferSelected 0\nwait 1\nshow\n", Prefs("\"latest_level\":1"));

		Assert.Equal(1, Count(output, "IAP: purchaseFailedEvent: User canceled"));
		Assert.Contains("Text Coins: 5\nText Cash: 200", Screens(output)[0]);
	}

	[Fact]
	public void PartsUpgradeAtOnceBelowLevelThreeThenAfterACountdownOrAtOnceForTwelveCoins()
	{
		string prefs = Prefs("\"latest_level\":1");
		string buy = "tap GunShopController.OnBuyButton\nwait 0.5\n";
		// Cash runs 200 - 40 = 160, then - 60 = 100, then - 80 = 20 for the third, timed buy; with
		// only 5 coins, the 12-coin haste opens the coin offer.
		var s = Screens(GameRun.Run(Upgrades + "tap GunShopController.OnGunButton 0\nwait 1\nshow\n" + buy + "show\n" + buy + buy + "show\n" +
			"tap GunShopController.OnHasteUpgradeButton\nwait 1\nshow\n", prefs));

		Assert.Contains("Text UpgradeGunName: Hunter\nText UpgradeDamage: 50", s[0]);
		Assert.Contains("Text UpgradePrice: 40", s[0]);
		Assert.Contains("Text Cash: 160", s[1]);
		Assert.Contains("Text UpgradeDamage: 55", s[1]);
		Assert.Contains("Text UpgradePrice: 60", s[1]);
		Assert.Contains("Text Cash: 20", s[2]); // 60, then 80 for the timed one
		Assert.Contains("Text UpgradeDamage: 60", s[2]);
		Assert.Contains("Text MuzzleTimer: 19:", s[2]);
		Assert.Contains("Text FinishNowButton: FINISH NOW: 12 coins", s[2]);
		Assert.Contains("Text CoinsTabLabel: Coins", s[3]); // 5 coins: the coin offer instead
		Assert.Equal(3, Pref("sniper_parts_upgrades_0_0"));

		// Gives the same save 20 coins; on the next run the countdown is still going, and haste
		// takes 12, leaving 8 and raising the part's saved level from 3 to 4.
		SetPref(prefs, "SERVER_GOLD_AMOUNT", 20);
		s = Screens(GameRun.Run(Upgrades + "tap GunShopController.OnGunButton 0\nwait 1\nshow\ntap GunShopController.OnHasteUpgradeButton\nwait 1\nshow\n", prefs));
		Assert.Contains("Text MuzzleTimer: 19:", s[0]); // still counting after a restart
		Assert.Contains("Text Coins: 8", s[1]);
		Assert.Contains("Text UpgradeDamage: 65", s[1]);
		Assert.DoesNotContain("MuzzleTimer", s[1]);
		Assert.Equal(4, Pref("sniper_parts_upgrades_0_0"));

		// On the upgrade screen the button's number picks a part, matching the last index of
		// sniper_parts_upgrades_0_n: 0 is damage, 1 the scope, and 4 here the grip.
		s = Screens(GameRun.Run(Upgrades + "tap GunShopController.OnGunButton 4\nwait 1\n" + buy + "show\n", Prefs("\"latest_level\":1")));
		Assert.Contains("Text UpgradeRange: 165m\n", s[0]); // the grip raises the range it shows, and not the clip
		Assert.Contains("Text UpgradeAmmo: 4\n", s[0]);
		Assert.Contains("Text UpgradePrice: 38", s[0]); // priced from the range's level
	}

	[Fact]
	public void TheUpgradeScreenStartsTheChosenMissionForOneEnergy()
	{
		const string start = Missions + "tap Sniper3DLevelWindow#2.OnLevelWindowClicked\ntap LevelScreenBottomBarScript.onUpgradesButton\nwait 2\n" +
			"tap GunShopController.OnPlayButton\nwait 5\nshow\n";
		// Mission 2 started from the upgrade screen: energy 10 less one gives 9.
		var s = Screens(GameRun.Run(start, Prefs("\"latest_level\":1")));
		Assert.StartsWith("Level1", s[^1]); // mission 2
		Assert.Equal(9f, PlayerPrefs.GetFloat("total_energy"));

		// With no energy the start is refused: the menu shows and nothing is taken.
		s = Screens(GameRun.Run(start, Prefs("\"latest_level\":1,\"total_energy\":{\"f\":0}")));
		Assert.StartsWith("Menu", s[^1]);
		Assert.Equal(0f, PlayerPrefs.GetFloat("total_energy"));

		// Won's mission and this start each take one: 10 - 1 - 1 = 8.
		s = Screens(GameRun.Run(Won + "tap LevelWinFail.OnMainMenu\nwait 5\n" + start, Prefs())); // the menu again, after a mission
		Assert.StartsWith("Level1", s[^1]);
		Assert.Equal(8f, PlayerPrefs.GetFloat("total_energy"));
	}

	[Fact]
	public void RewardedVideosGiveTheirRewardsAndAreNotAvailableWithoutAnAd()
	{
		const string videos = "wait 4\ntap TopBarScript.OnRewardedVideoButton\ntap TopBarScript.OnEnergyPressed\nwait 1\n" +
			"tap GetMoreEnergyScript.OnRewardedVideoEnergyPressed\nwait 1\nshow\n";
		// The top bar's video adds a coin, 5 to 6, and the energy video refills 4 to 10; with
		// ads_removed neither reward comes, and the panel says no video is available.
		var s = Screens(GameRun.Run(videos, Prefs("\"total_energy\":{\"f\":4}")));
		Assert.Contains("Text Coins: 6\nText Cash: 200\nText XPLevel: 1\nText Energy: 10\n", s[0]);

		s = Screens(GameRun.Run(videos, Prefs("\"total_energy\":{\"f\":4},\"ads_removed\":1")));
		Assert.Contains("Text Coins: 5\nText Cash: 200\nText XPLevel: 1\nText Energy: 4\n", s[0]);
		Assert.Contains("Text AdNotAvailable: Video not available", s[0]);

		// s[^2] is the spotter offer with none left, and s[^1] comes after rewarded video 2, which
		// grants 5 spotters.
		s = Screens(GameRun.Run(Mission(1) + "tap HudScript.OnEnemySpotter\nwait 0.5\nshow\ntap IAPScreenManager.OnRewardedVideoButton 2\nshow\n",
			Prefs("\"enemy_spotter_count\":0")));
		Assert.Contains("Text Spotters: 0", s[^2]);
		Assert.Contains("Text SpotterOfferText: OUT OF SPOTTERS: BUY MORE", s[^2]);
		Assert.Contains("Text Spotters: 5", s[^1]);

		// The won mission pays 195 and the double-cash video pays it again, on top of the 200 cash
		// the save starts with.
		s = Screens(GameRun.Run(Won + "show\ntap LevelWinFail.OnRewardedVideoButton\nwait 1\nshow\n", Prefs()));
		Assert.Contains("Text TotalCash: 195", s[^2]);
		Assert.Contains("Text DoubleCashButton: WATCH A VIDEO: DOUBLE CASH", s[^2]);
		Assert.Contains("Text CashBonus: +195", s[^1]);
		Assert.Equal(200 + 195 + 195, Pref("SERVER_CASH_AMOUNT"));
	}

	[Fact]
	public void RemovingAdsAndRestoringPurchasesAreUnpaidSoAdsStay()
	{
		// Remove ads and restore are refused, and ads_removed stays 0; the rewarded video then
		// pays one coin, 5 to 6.
		string output = GameRun.Run("wait 4\ntap MainMenu.OnRemoveAdsPressed\nwait 0.1\ntap MainMenu.OnRestorePressed\nwait 0.1\n" +
			"tap TopBarScript.OnRewardedVideoButton\ntap MainMenu.AdStatus true\ntap InAppHandler.CustomPurchase sps.gems1\n", Prefs()); // billing's results: refused

		Assert.Equal(1, Count(output, "IAP: purchaseFailedEvent: User canceled"));
		Assert.Equal(2, Count(output, "IAP: queryInventorySucceededEvent")); // at the start and on restore: nothing owned
		Assert.Equal(0, Pref("ads_removed"));
		Assert.Contains("Tapdaq: rewarded video watched", output);
		Assert.Equal(6, Pref("SERVER_GOLD_AMOUNT"));
	}

	[Fact]
	public void AFailedMissionOffersTheNextGunAndTheMenuThenSuggestsIt()
	{
		// Mission 3 lost by shooting the civilian shows the gun offer; both buy buttons reach
		// billing and are refused, so coins stay 5 and the Ranger, gun 1, stays locked.
		string output = GameRun.Run(Lost + "show\ntap GameplaySpecialOfferUIHandler.onBuyPressed\nwait 0.1\n" +
			"tap GameplaySpecialOfferUIHandler.onBuyGunInAppPressed\nwait 0.1\ntap LevelWinFail.OnMainMenu\nwait 5\nshow\n" +
			"tap Sniper3DWeaponSuggestionScreen.CheckoutButtonPressed\nwait 2\nshow\n", Prefs("\"latest_level\":3"));
		var s = Screens(output);

		Assert.Contains("Text FailReason: You killed a Civillian", s[0]);
		Assert.Contains("Text OfferGun: Ranger\nText OfferDescription: You secured Ranger for a 86% Gold Discount", s[0]);
		Assert.Contains("Text OfferPrice: $1.99\nText OfferDiscountedPrice: $0.99\nText OfferEndsIn: 00:23:", s[0]);
		Assert.Equal(2, Count(output, "IAP: purchaseFailedEvent: User canceled")); // its coin pack, then the gun itself
		Assert.Contains("GA design: Mission3:SpecialOffer:Gun1:BuyButton:IAPCalled", output);
		Assert.Contains("Text SuggestionTitle: A BETTER GUN WOULD HELP: HAVE A LOOK?", s[1]);
		Assert.Contains("Text GunName: Ranger\nText GunPrice: 150 coins", s[2]);
		Assert.Equal(5, Pref("SERVER_GOLD_AMOUNT"));
		Assert.Equal(0, Pref("gun_unlocked_1"));

		// The first boss mission lost by time.
		s = Screens(GameRun.Run("wait 4\ntap BottomBarScript.onPlay\nwait 1\ntap LevelWindowManager.OnBossClicked\ntap MainMenu.OnPlayButtonPressedNew\nwait 5\n" +
			"tap HudScript.OnBeginPressed\nwait 65\nshow\ntap GameplaySpecialOfferUIHandler.onTryPressed\nwait 5\nshow\ntap HudScript.OnBeginPressed\nwait 1\nshow\n", Prefs("\"unlocked_sniper_level\":8")));
		// After 65 s the boss mission has run out of time; TRY IT NOW restarts it with the Ranger,
		// which try_gun_offer records, giving a clip of 5 and 5x zoom.
		Assert.Contains("Text TryGun: Ranger\nText TryButton: TRY IT NOW", s[0]);
		Assert.Contains("Text BeginButton: BEGIN", s[1]); // the mission again, with the offer's gun to try
		Assert.Equal(1, Pref("try_gun_offer"));
		Assert.Contains("Text Bullets: 5\nText ClipSize: 5", s[2]); // the Ranger in hand, not the Hunter (4)
		Assert.Contains("Text ZoomMax: 5x", s[2]);
	}

	[Fact]
	public void AdsPlayAfterMissionsUnlessRemoved()
	{
		string leave = Lost + "tap LevelWinFail.OnMainMenu\nwait 1\n";
		string output = GameRun.Run(leave, Prefs("\"latest_level\":3"));
		Assert.Contains("Ads: mission 3 loads a Video ad for its exit", output);
		Assert.Contains("Ads: level-end ad shown", output);
		Assert.Contains("Tapdaq: Video ad shown", output);

		output = GameRun.Run(leave, Prefs("\"latest_level\":3,\"ads_removed\":1"));
		Assert.Contains("Ads: ads removed, no level-end ad loaded for mission 3", output);
		Assert.Contains("Ads: no level-end ad shown", output);
		Assert.Contains("Tapdaq: no Video ad shown (ads removed)", output);
	}

	[Fact]
	public void TheTestButtonsAndTheAdTestScreenDoWhatTheySay()
	{
		// Add gold and add cash take 5 coins to 1004 and 200 cash to 10199, and the two subtract
		// buttons bring them back; the demo screen's first ShowVideo finds nothing loaded.
		string output = GameRun.Run("wait 4\ntap TestButtonScript.OnAddGold\ntap TestButtonScript.OnAddCash\ntap TestButtonScript.onAddAbilities\n" +
			"tap TestButtonScript.OnAddXP\nshow\ntap TestButtonScript.OnSubtractGold\ntap TestButtonScript.OnSubtractCash\nshow\n" +
			"tap TapdaqDemoGUI.Init\ntap TapdaqDemoGUI.ShowRewardedVideo\ntap TapdaqDemoGUI.ShowVideo\ntap TapdaqDemoGUI.LoadVideo\ntap TapdaqDemoGUI.ShowVideo\n" +
			"tap TapdaqDemoGUI.LoadAd\ntap TapdaqDemoGUI.LoadAd\ntap TapdaqDemoGUI.ShowAd\n", Prefs());
		var s = Screens(output);

		Assert.Contains("Text Coins: 1004\nText Cash: 10199", s[0]);
		Assert.Contains("Text Coins: 5\nText Cash: 200", s[1]);
		Assert.Equal(11, Pref("enemy_spotter_count"));
		Assert.Equal(11, Pref("armor_piercing_count"));
		Assert.Equal(1, Pref("latest_level"));
		Assert.Equal("Reward:==1", UnityEngine.Object.FindObjectOfType<TapdaqDemoGUI>().rewardtxt.text);
		Assert.Contains("Tapdaq: no Video ad shown (none loaded)\nTapdaq: Video ad loaded (default)", output);
		Assert.Contains("Ads: mission 1 loads a Video ad for its exit", output);
		Assert.Contains("Ads: mission 2 loads a Interstitial ad for its exit", output);
		Assert.Contains("Tapdaq: Interstitial ad shown", output);
	}

	// ---- the rules ----

	[Fact]
	public void ACashGunTakesCashAndLeavesTheCoins()
	{
		// Store button 5 is gun 4, priced in cash: 7000 - 1000 means it costs 6000, and the 700
		// coins are untouched.
		var s = Screens(GameRun.Run(Store + "tap NewStoreScript.onSniperButton 5\nwait 1.5\ntap NewStoreScript.OnBuyGun\nwait 1.5\nshow\n",
			Prefs("\"latest_level\":1,\"SERVER_CASH_AMOUNT\":7000,\"SERVER_GOLD_AMOUNT\":700")));
		Assert.Contains("Text Coins: 700\nText Cash: 1000", s[0]);
		Assert.Equal(1, Pref("gun_unlocked_4"));
	}

	[Fact]
	public void AnExpiredCountdownFinishesTheUpgradeAndAPartIsMaxedAtFive()
	{
		string buy = "tap GunShopController.OnBuyButton\nwait 0.5\nshow\n";
		string prefs = Prefs("\"latest_level\":1,\"SERVER_CASH_AMOUNT\":1000");
		// Three scope buys from 1000 cash, the third of them timed.
		GameRun.Run(Upgrades + "tap GunShopController.OnGunButton 1\nwait 1\n" + buy + buy + buy, prefs);
		Assert.Equal(865, Pref("SERVER_CASH_AMOUNT")); // the scope: 30, 45, then 60 for the third, timed
		// The timer is stored as DateTime.ToBinary text; setting it 21 minutes back puts it past
		// its 20 minutes before the next run starts.
		SetPref(prefs, "sniper_parts_timed_upgrade_0_1", DateTime.Now.AddMinutes(-21).ToBinary().ToString());
		var s = Screens(GameRun.Run(Upgrades + "tap GunShopController.OnGunButton 1\nwait 1\nshow\n" + buy, prefs));
		Assert.Contains("Text UpgradeZoom: 7x", s[0]); // its 20 minutes were over when the menu opened: zoom level 4
		Assert.DoesNotContain("ScopeTimer", s[0]);
		Assert.Contains("Text Cash: 790", s[1]); // 75 for the next, timed again
		Assert.Contains("Text ScopeTimer: 19:", s[1]);
		Assert.Equal(4, Pref("sniper_parts_upgrades_0_1"));

		s = Screens(GameRun.Run(Upgrades + "tap GunShopController.OnGunButton 0\nwait 1\nshow\n", Prefs("\"latest_level\":1,\"sniper_parts_upgrades_0_0\":5")));
		Assert.Contains("Text UpgradePrice: Maxed", s[0]);
		Assert.Empty(EngineHost.Errors); // the scope, at level 0 in this save, shows its first model
	}

	[Fact]
	public void TheOfferIsTheNextLockedGunPricedAtTheCoinsPlusAPackThenTheFirstGunNotMaxed()
	{
		// Each run waits 6 s and reads the offer saved as one colon-separated string; the runs
		// differ in coins, owned guns, a claimed pack and a maxed Ranger.
		GameRun.Run("wait 6\n", Prefs("\"SERVER_GOLD_AMOUNT\":40"));
		Assert.Equal("1:150:55:63:15:sps.gems1:40:Ranger:1:False", PlayerPrefs.GetString("running_offer_object"));
		GameRun.Run("wait 6\n", Prefs("\"gun_unlocked_1\":1,\"last_IAP_Claimed\":2"));
		Assert.Equal("2:300:85:71:80:sps.gems3:5:Marksman:2:False", PlayerPrefs.GetString("running_offer_object"));
		GameRun.Run("wait 6\n", Prefs("\"gun_unlocked_1\":1,\"gun_unlocked_2\":1,\"gun_unlocked_3\":1,\"gun_maxed_1\":1"));
		Assert.Equal("2:300:20:93:15:sps.gems1:5:Marksman:2:True", PlayerPrefs.GetString("running_offer_object"));

		// With guns 1 to 3 owned, the lost mission offers the Ranger at its price alone, and BUY
		// NOW asks billing for the maxed SKU.
		var s = Screens(GameRun.Run(Lost + "show\ntap GameplaySpecialOfferUIHandler.onBuyGunInAppPressed\nwait 0.1\ntap LevelWinFail.OnMainMenu\nwait 5\n" +
			"tap Sniper3DWeaponSuggestionScreen.CheckoutButtonPressed\nwait 2\nshow\n", Prefs("\"latest_level\":3,\"gun_unlocked_1\":1,\"gun_unlocked_2\":1,\"gun_unlocked_3\":1")));
		Assert.Contains("Text OfferGun: Ranger", s[0]); // a maxed Ranger, for its price alone
		Assert.Contains("Text OfferDiscountedPrice: $1.99", s[0]);
		Assert.DoesNotContain("OfferPrice:", s[0]);
		Assert.Contains("Billing: sps.mgun2 asked for", s[0]); // BUY NOW: the maxed SKU
		Assert.Contains("Text GunName: Sniper5\nText GunPrice: 1000 coins", s[1]); // then the suggestion: the first locked gun past the four
	}
}
