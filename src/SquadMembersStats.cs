/*
 * Holds fixed per-member prices, accuracy, health and max field of view in static arrays indexed
 * by the SquadMember enum's integer value, plus a per-member gun table filled from
 * PreferenceManager at start. The first instance to start becomes the shared instance and survives
 * scene loads; getInstance returns null until then.
 */
using UnityEngine;

public class SquadMembersStats : MonoBehaviour {

	/*
	 * IF You Want To Only Add More Sniper To Game
	 * Only Edit Those Array Below, Add More Data Stats For Each
	 * Sniper.
	 * Copy From SHARPSHOOTER4 To Create New One
	 */
	public enum SquadMember
	{
		SHARPSHOOTER1,
		SHARPSHOOTER2,
		SHARPSHOOTER3,
		SHARPSHOOTER4
	}

	/// <summary>
	/// Indexes 0 to 3 line up with SHARPSHOOTER1 to SHARPSHOOTER4, so every array below needs one
	/// entry per enum value or lookups throw IndexOutOfRangeException.
	/// </summary>
	static int[] PriceCash = { 10, 20, 30, 40 };
	
	static int[] PriceGold = { 1, 2, 3, 4 };

	static int[] SquadMembersGun  = { 1,2, 3, 4};
	

	static float[] SquadMembersAccuracy = { 60, 75, 90, 100 };
	

	static float[] SquadMembersHealth = { 100, 120, 150, 200 };

	static float[] SquadMembersMaxFOV = { 65, 60, 50, 40 };

	public Material[] SquadMemberMaterial;

	public static SquadMembersStats getInstance()
	{
		if(instance != null)
		{
			return instance;
		}
		return null;
	}
	
	/// <summary>
	/// ID is the raw array index, so it must be 0 to 3; the int price comes back widened to float.
	/// </summary>
	public float getSquadMembersPriceCash(int ID)
	{
		return PriceCash[ID];
	}

	public float getSquadMembersPriceGold(int ID)
	{
		return PriceGold[ID];
	}

	public float getSquadMembersMaxFOV(SquadMember squadMemberID)
	{
		return SquadMembersMaxFOV[(int)squadMemberID];
	}

	public float getSquadMembersAccuracy(SquadMember squadMemberID)
	{
		return SquadMembersAccuracy[(int)squadMemberID];
	}

	public float getSquadMembersHealth(SquadMember squadMemberID)
	{
		return SquadMembersHealth[(int)squadMemberID];
	}

	/// <summary>
	/// Returns PreferenceManager's selected gun whatever member is passed.
	/// </summary>
	public int getSelectedGun(SquadMember squadMemberID)
	{
		return PreferenceManager.getSelectedGun();
	}

	public void setSelectedGun(SquadMember squadMemberID, int selectedGun)
	{
		SquadMembersGun[(int)squadMemberID] = selectedGun;
	}
	public Material getMaterial(SquadMember squadMemberID)
	{
		return SquadMemberMaterial[(int)squadMemberID];
	}

	//singleton
	static SquadMembersStats instance=null;

	// Use this for initialization
	void Start () {
		if (instance != null && instance != this)
		{
			Destroy (gameObject);
			return;
		}
		// The defaults are stored only when no gun is stored yet.
		if (PreferenceManager.getGunForSquad(0) == 0)
		{
			PreferenceManager.setGunForSquad(0,1);
			PreferenceManager.setGunForSquad(1,2);
			PreferenceManager.setGunForSquad(2,3);
			PreferenceManager.setGunForSquad(3,4);
		}


		// A zero gun for squad 0 is read as nothing stored, which leaves the array's defaults in
		// place.
		if (PreferenceManager.getGunForSquad(0) !=0)
		{
			SquadMembersGun[0] = PreferenceManager.getGunForSquad(0);
			SquadMembersGun[1] = PreferenceManager.getGunForSquad(1);
			SquadMembersGun[2] = PreferenceManager.getGunForSquad(2);
			SquadMembersGun[3] = PreferenceManager.getGunForSquad(3);
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
