/*
 * Groups an episode's missions with the offset added to their indices, LevelToUnlockEpisode.
 */
using UnityEngine;

[System.Serializable]
public class Sniper3DLevelInfo
{
	public string EpisodeName;
	public Sniper3DLevelData[] _LevelData;
	public int LevelToUnlockEpisode = 10;
}
