/*
 * The size of a PvP match: the human players, who take the first spawn points, and the bots after
 * them (a bot's spawn point is its index plus RealPlayers).
 */
public static class GameConstants {
	public static int RealPlayers = 1;
	public static int BotsCount = 3;
}
