/*
 * A news item from the game server's leaderboard: title and text, its category (0 text only, 3 RP)
 * and what it rewards: gold, cash and a gun (itemid > 0).
 */
public class LeaderBoardNewsBo {
	public string newsTitle;
	public string news;
	public int newscategory;
	public int itemid;
	public int gold;
	public int cash;
}
