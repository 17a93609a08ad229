/*
 * A mission's data asset; its mission type tells the enemies how to move: walk up to the player and
 * stop to fire (StandAndDeliver) or head for the exit (PointAtoB).
 */
using UnityEngine;

public class LevelData : ScriptableObject {
	public enum MissionType { StandAndDeliver, PointAtoB }

	public MissionType missionType;
}
