/*
 * The player's account ("gang") as the game server answers it: its id, sent with every later call,
 * and its experience points.
 */
public class gangBO {
	public int GangId;
	public int experiencePoints;
}
