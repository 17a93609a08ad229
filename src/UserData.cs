/*
 * The signed-in leaderboard player.
 */
public class UserData {
	public string name;
}
