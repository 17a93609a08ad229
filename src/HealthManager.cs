/*
 * The player's health in the menus (sent with each mission sync; refilled for coins), kept in
 * PlayerPrefs as units out of maxHealth, full at first.
 */
using UnityEngine;

public static class HealthManager {

	const string TOTAL_HEALTH = "total_health";
	const float maxHealth = 10f;

	public static float HealthValue { get { return PlayerPrefs.GetFloat(TOTAL_HEALTH, maxHealth); } }

	public static float HealthPercentage { get { return HealthValue / maxHealth; } }

	public static void FillHealth() { PlayerPrefs.SetFloat(TOTAL_HEALTH, maxHealth); }
}
