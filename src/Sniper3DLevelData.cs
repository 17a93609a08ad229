/*
 * Holds the editor-set data for one mission: briefing texts, a camera spot, cash and energy cost,
 * a recommended gun and upgrades, XP values and a target image type. IsLocked and IsSelected are
 * properties, not fields, so Unity does not save them; Sniper3DLevelManager sets them at runtime.
 */
using UnityEngine;

[System.Serializable]
public class Sniper3DLevelData
{
	public int LevelNumber;
	public string Title; 
	public string Message1; 
	public string Objective;
	public string Target;
	public string Intel;
	public string Message2;
	public Transform cameraPosition;
	public string WinCaseMessage;
	public string FailCaseMessage;
	public int CashCost;
	
	public int EnergyCost;
	public bool IsLocked { get; set; }
	public bool IsSelected { get; set; }
	
	public string supportingCharacter;

	public int RecommendedGunId;//Recommended Gun Id
	public int MinimumXP;
	public int MissionXP;

	 public enum ImageType{
		SimpleZombie,
		GreenZombie,
		BossZombie
	}
	
	public ImageType imageType;

	[System.Serializable]
	public class GunAttrib
	{
		public GunAttributeInfo attribute;
		public float value;
	}
	
	public GunAttrib[] recommendedUpgrades;
}
