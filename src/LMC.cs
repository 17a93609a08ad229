/*
 * The running mission's shared state: the targets in the scene and those still to take down, the
 * ones that escaped, whether the mission is over, and the current mission's data.
 */
public static class LMC {
	public static int totalEnemyUnitsInScene = 0;
	public static int g_enemyUnitsRemaining = 0;
	public static int g_enemiesEscaped = 0;
	public static bool gameplayOver = false;
	public static LevelData currentLevelData = null;
}
