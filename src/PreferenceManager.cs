/*
 * The player's saved choices and progress, kept in PlayerPrefs. Guns are 0-based list indexes (as
 * LoadGunData.GunDataList and setSelectedGun use them); levels are level numbers (1 = first mission);
 * the latest level is the highest level finished (0 before any). Options default on. XP and kill
 * points are the account's (ServerPreference).
 */
using System;
using UnityEngine;

public static class PreferenceManager {

	static bool GetBool(string key, bool def) { return PlayerPrefs.GetInt(key, def ? 1 : 0) == 1; }
	static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	// Options
	public static bool getSoundStatus() { return GetBool("sound_status", true); }
	public static void setSoundStatus(bool on) { SetBool("sound_status", on); }
	public static bool getMusicStatus() { return GetBool("music_status", true); }
	public static void setMusicStatus(bool on) { SetBool("music_status", on); }
	public static bool getNotificationStatus() { return GetBool("notification_status", true); }
	public static void setNotificationStatus(bool on) { SetBool("notification_status", on); }

	public static bool AdsRemoved {
		get { return GetBool("ads_removed", false); }
		set { SetBool("ads_removed", value); }
	}
	public static bool HasRatedUs {
		get { return GetBool("has_rated_us", false); }
		set { SetBool("has_rated_us", value); }
	}
	public static int NumberOfTimesGameIsPlayed {
		get { return PlayerPrefs.GetInt("times_game_played", 0); }
		set { PlayerPrefs.SetInt("times_game_played", value); }
	}

	public static bool getGameTutorialShowin() { return GetBool("game_tutorial_shown", false); }
	public static void setGameTutorialShown() { SetBool("game_tutorial_shown", true); }

	// Guns
	// The equipped gun: the same saved value as GunInfoManager.SelectedSniper, which the missions' damage, ammo and range read;
	// in a mission (GameManager), while the try-gun offer is active, the offered gun.
	public static int getSelectedGun() { return GameManager.Instance && SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive == 1 ? SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId : PlayerPrefs.GetInt("selected_sniper", 0); }
	public static void setSelectedGun(int gun) { PlayerPrefs.SetInt("selected_sniper", gun); }
	public static bool getGunUnlock(int gun) { return PlayerPrefs.GetInt("gun_unlocked_" + gun, 0) == 1; }
	public static void setGunUnlock(int gun, int flag) { PlayerPrefs.SetInt("gun_unlocked_" + gun, flag); }
	public static bool getGunMaxed(int gun) { return PlayerPrefs.GetInt("gun_maxed_" + gun, 0) == 1; }
	public static void setGunMaxed(int gun, int flag) { PlayerPrefs.SetInt("gun_maxed_" + gun, flag); }
	public static void setGunUpgrading(int gun, int flag) { PlayerPrefs.SetInt("gun_upgrading_" + gun, flag); }

	// Upgraded stats start at the gun's minimum (STATCONSTANTS) and count their upgrade levels.
	public static int getAirGunDamage(int gun) { return PlayerPrefs.GetInt("airgun_damage_" + gun, STATCONSTANTS.GunMinDamage[gun]); }
	public static float getAirGunStability(int gun) { return PlayerPrefs.GetFloat("airgun_stability_" + gun, STATCONSTANTS.GunMinStability[gun]); }
	public static float getAirGunZoom(int gun) { return PlayerPrefs.GetFloat("airgun_zoom_" + gun, STATCONSTANTS.GunMinZoom[gun]); }
	public static int getAirGunCapacity(int gun) { return PlayerPrefs.GetInt("airgun_capacity_" + gun, STATCONSTANTS.GunMinCapacity[gun]); }
	public static int getAirGunDamageLevel(int gun) { return PlayerPrefs.GetInt("airgun_damage_level_" + gun, 0); }
	public static int getAirGunStabilityLevel(int gun) { return PlayerPrefs.GetInt("airgun_stability_level_" + gun, 0); }
	public static int getAirGunZoomLevel(int gun) { return PlayerPrefs.GetInt("airgun_zoom_level_" + gun, 0); }
	public static int getAirGunCapacityLevel(int gun) { return PlayerPrefs.GetInt("airgun_capacity_level_" + gun, 0); }

	static void NextLevel(string key, int gun) { PlayerPrefs.SetInt(key + "_level_" + gun, PlayerPrefs.GetInt(key + "_level_" + gun, 0) + 1); }
	public static void upgradeAirGunDamage(int gun, int step) {
		PlayerPrefs.SetInt("airgun_damage_" + gun, getAirGunDamage(gun) + step);
		NextLevel("airgun_damage", gun);
	}
	public static void upgradeAirGunStability(int gun, float step) {
		PlayerPrefs.SetFloat("airgun_stability_" + gun, getAirGunStability(gun) + step);
		NextLevel("airgun_stability", gun);
	}
	public static void upgradeAirGunZoom(int gun, float step) {
		PlayerPrefs.SetFloat("airgun_zoom_" + gun, getAirGunZoom(gun) + step);
		NextLevel("airgun_zoom", gun);
	}
	public static void upgradeAirGunCapacity(int gun, int step) {
		PlayerPrefs.SetInt("airgun_capacity_" + gun, getAirGunCapacity(gun) + step);
		NextLevel("airgun_capacity", gun);
	}

	// A bullet type's stored damage; the selected gun's damage until one is stored.
	public static float getAirGunAttack(string key) { return PlayerPrefs.GetFloat(key, getAirGunDamage(getSelectedGun())); }

	// Squad
	public static bool getSquad(int member) { return GetBool("squad_" + member, false); }
	public static int getGunForSquad(int member) { return PlayerPrefs.GetInt("squad_gun_" + member, 0); }
	public static void setGunForSquad(int member, int gun) { PlayerPrefs.SetInt("squad_gun_" + member, gun); }

	// Levels
	public static int getLatestLevel() { return PlayerPrefs.GetInt("latest_level", 0); }
	public static void setLatestLevel(int level) { PlayerPrefs.SetInt("latest_level", level); }
	public static int getLevelNumber() { return PlayerPrefs.GetInt("level_number", 1); }
	public static void setLevelNumber(int level) { PlayerPrefs.SetInt("level_number", level); }
	public static bool GetHasFinishedLevel(int level) { return GetBool("finished_level_" + level, false); }
	public static void SetHasFinishedLevel(int level, bool finished) { SetBool("finished_level_" + level, finished); }
	public static int getHuntsNumber() { return PlayerPrefs.GetInt("hunts_number", 0); }
	public static void setHuntsNumber(int hunts) { PlayerPrefs.SetInt("hunts_number", hunts); }

	// XP and its levels: level n runs from xpAtLevel[n-1] up to xpAtLevel[n].
	static readonly int[] xpAtLevel = { 0, 10, 30, 80, 160, 320, 550, 870, 1100, 1500, 2000, 2750, 3600, 4500, 5550, 6800 };
	public static int getXP() { return ServerPreference.GetXP(); }
	public static int getKillShots() { return ServerPreference.GetKP(); }
	public static int getXP_LEVEL() {
		int total = 0, current = 0;
		return getXP_LEVEL(ref total, ref current);
	}
	// total: the XP this level spans; current: the XP gained in it. Past the last level the bar is full.
	public static int getXP_LEVEL(ref int total, ref int current) {
		int xp = getXP();
		for (int level = 1; level < xpAtLevel.Length; level++) {
			if (xp < xpAtLevel[level]) {
				total = xpAtLevel[level] - xpAtLevel[level - 1];
				current = xp - xpAtLevel[level - 1];
				return level;
			}
		}
		total = current = 1;
		return xpAtLevel.Length;
	}

	// Leaderboard scores
	public static int getLeaderBoardScore() { return PlayerPrefs.GetInt("leaderboard_score", 0); }
	public static void setLeaderBoardScore(int score) { PlayerPrefs.SetInt("leaderboard_score", score); }
	public static int getPVPLeaderBoardScore() { return PlayerPrefs.GetInt("pvp_leaderboard_score", 0); }
	public static void setPVPLeaderBoardScore(int score) { PlayerPrefs.SetInt("pvp_leaderboard_score", score); }

	// Promo weapon: its deadline (MinValue when none) and whether it was shown once and twice.
	public static DateTime getPromoTimer() {
		string saved = PlayerPrefs.GetString("promo_timer", "");
		return saved == "" ? DateTime.MinValue : DateTime.FromBinary(long.Parse(saved));
	}
	public static void setPromoTimer(DateTime deadline) { PlayerPrefs.SetString("promo_timer", deadline.ToBinary().ToString()); }
	public static bool getIsPromoShown() { return GetBool("promo_shown", false); }
	public static void setIsPromoShown() { SetBool("promo_shown", true); }
	public static void resetIsPromoShown() { SetBool("promo_shown", false); }
	public static bool getIsPromoShownTwice() { return GetBool("promo_shown_twice", false); }
	public static void setIsPromoShownTwice() { SetBool("promo_shown_twice", true); }
}
