/*
 * Keeps purchased weapons and currency totals in Unity PlayerPrefs, one key per value. Each total
 * has a default that Get returns until something is stored; Set overwrites, and Add reads the
 * current value, default included, then writes back the sum.
 */
using UnityEngine;

public class ServerPreference {

	public const string SERVER_PURCAHSED_WEAPON_ID = "SERVER_PURCAHSED_WEAPON_ID";
	// Returns if the weapon is purchased by user
	public static bool GetIsWeaponPurchased(int weaponId) {
		// Key is the prefix plus the ID, e.g. weapon 7 uses SERVER_PURCAHSED_WEAPON_ID7. A missing
		// key reads 0, which gives false.
		return (PlayerPrefs.GetInt(SERVER_PURCAHSED_WEAPON_ID + weaponId, 0) > 0);
	}

	// Set if the weapon is purchased
	public static void SetIsWeaponPurchased(int weaponId, bool flag) {
		// Stored as 1 or 0, and any positive value reads back as true.
		if (flag) {
			PlayerPrefs.SetInt(SERVER_PURCAHSED_WEAPON_ID + weaponId, 1);
		} else {
			PlayerPrefs.SetInt(SERVER_PURCAHSED_WEAPON_ID + weaponId, 0);
		}
	}

    public const int DEFAULT_CASH = 200;
	public const string SERVER_CASH_AMOUNT = "SERVER_CASH_AMOUNT";
    public static int GetCash()
    { return PlayerPrefs.GetInt(SERVER_CASH_AMOUNT, DEFAULT_CASH); }
    public static void SetCash(int cash)
    { PlayerPrefs.SetInt(SERVER_CASH_AMOUNT, cash);	}
    /// <summary>
    /// On fresh prefs AddCash(50) reads the default 200 and stores 250; a negative amount
    /// subtracts.
    /// </summary>
    public static void AddCash(int cash)
	{ PlayerPrefs.SetInt(SERVER_CASH_AMOUNT, GetCash() + cash);	}

	/// <summary>
	/// Gold and TP, like cash, start from nonzero defaults, while KP and XP start at 0.
	/// </summary>
	public const int DEFAULT_GOLD = 5;
	public const string SERVER_GOLD_AMOUNT = "SERVER_GOLD_AMOUNT";
    public static int GetGold()
    { return PlayerPrefs.GetInt(SERVER_GOLD_AMOUNT, DEFAULT_GOLD); }
    public static void SetGold(int gold)
    { PlayerPrefs.SetInt(SERVER_GOLD_AMOUNT, gold); }
    public static void AddGold(int gold)
    { PlayerPrefs.SetInt(SERVER_GOLD_AMOUNT, GetGold() + gold); }
	
	public const int DEFAULT_TP = 2;
	public const string SERVER_TP_AMOUNT = "SERVER_TP_AMOUNT";
    public static int GetTP()
    { return PlayerPrefs.GetInt(SERVER_TP_AMOUNT, DEFAULT_TP); }
    public static void SetTP(int Tp)
    { PlayerPrefs.SetInt(SERVER_TP_AMOUNT, Tp); }
    public static void AddTP(int Tp)
    { PlayerPrefs.SetInt(SERVER_TP_AMOUNT, GetTP() + Tp); }

	public const int DEFAULT_KP = 0;
	public const string SERVER_KP_AMOUNT = "SERVER_KP_AMOUNT";
    public static int GetKP()
    { return PlayerPrefs.GetInt(SERVER_KP_AMOUNT, DEFAULT_KP); }
    public static void SetKP(int kp)
    { PlayerPrefs.SetInt(SERVER_KP_AMOUNT, kp); }
    public static void AddKP(int kp)
    { PlayerPrefs.SetInt(SERVER_KP_AMOUNT, GetKP() + kp); }
	
	public const int DEFAULT_XP = 0;
	public const string SERVER_XP_AMOUNT = "SERVER_XP_AMOUNT";
    public static int GetXP()
    { return PlayerPrefs.GetInt(SERVER_XP_AMOUNT, DEFAULT_XP); }
    public static void SetXP(int xp)
    { PlayerPrefs.SetInt(SERVER_XP_AMOUNT, xp); }
    public static void AddXP(int xp)
    { PlayerPrefs.SetInt(SERVER_XP_AMOUNT, GetXP() + xp); }
}
