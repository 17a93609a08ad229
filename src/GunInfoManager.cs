/*
 * Stores which sniper and SMG the player has chosen, which guns are unlocked and each gun's
 * upgrade levels, and keeps every value in PlayerPrefs so it survives restarts. Each Get method
 * writes default keys on first use, reloads its whole table from PlayerPrefs into a cached array
 * and returns one cell. Each Set method changes one cell and writes the whole cached table back,
 * so the matching Get should run first in a session, or saved cells are replaced by the field
 * defaults. GetSelectedGunAttributeValueByAttributeId combines the inspector stats in snipersData
 * and SmgsData with these levels to produce upgraded stats. maxOutGunUpgrades applies the running
 * discount offer's upgrade to one sniper.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GunInfoManager : SingeltonBase<GunInfoManager>
{
	/// <summary>
	/// The order matches the attributeId cases and the upgrade table columns: 0 Damage, 1
	/// Stability, 2 Range, 3 Zoom, 4 Ammo, 5 Reload.
	/// </summary>
	public enum GunParts
	{
		Damage, Stability, Range, Zoom, Ammo, Reload
	}

	//selected-gun
	private int				selectedSniper 	= 0;	//to retrieve SniperInfo from snipersData
	private int				selectedSMG		= 0;	//to retrieve SMG info from SmgsData


	/// <summary>
	/// Filled in the inspector; the selection and upgrade row indices are used directly as indices
	/// into this array and SmgsData.
	/// </summary>
	public	GunInfo[]		snipersData;			//contains Gun Info for each Sniper		
	public	GunInfo[]		SmgsData;				//contains Gun Info for each SMG



	//unlocked-guns
	private bool[] 			unlockedSnipers		= { true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false};	//by default only first gun is unlocked
	/// <summary>
	/// Like unlockedSnipers, these defaults reach PlayerPrefs only when the key for gun 0 is
	/// missing; after that, every Get overwrites the array with the saved values.
	/// </summary>
	private bool[] 			unlockedSMGs		= { true, false, false, false};	//by default only first gun is unlocked

	//sniper-guns
	private int[,] 		sniperUpgrades		= 	{	{1, 1, 1, 1, 1, 1},
													  	{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1}	};

	//sniper-parts-upgrade
	private int[,] 		sniperPartsUpgrades	= 	{	{1, 1, 1, 1, 1, 1},
													  	{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
														{1, 1, 1, 1, 1, 1},
                                                        {1, 1, 1, 1, 1, 1}    };

	//sniper-parts-timed-upgrade
	private string[,] 	sniperTimedUpgrade	= 	{	{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
													  	{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty,string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
														{string.Empty, string.Empty, string.Empty, string.Empty,string.Empty}	};

	//smg-parts-upgrade
	private int[,] 		smgUpgrades	= 	{	{1, 1, 1, 1, 1, 1},
											  	{1, 1, 1, 1, 1, 1},
												{1, 1, 1, 1, 1, 1},
												{1, 1, 1, 1, 1, 1}	};



	/// <summary>
	/// The getter stores 0 when the key is missing and reads PlayerPrefs on every access, through
	/// PreferenceManager.getSelectedGun (in a mission, the try-gun offer's gun while that offer is
	/// active). The setter saves at once and does not check the range.
	/// </summary>
	public int SelectedSniper
	{
		get 
		{
			if( !PlayerPrefs.HasKey("selected_sniper") ) { PlayerPrefs.SetInt("selected_sniper", 0);}
			selectedSniper = PreferenceManager.getSelectedGun(); 
			return selectedSniper;
		}
		set{ selectedSniper = value; PlayerPrefs.SetInt("selected_sniper", selectedSniper); }
	}

	public int SelectedSMG
	{
		get {
			if( !PlayerPrefs.HasKey("selected_smg") ) { PlayerPrefs.SetInt("selected_smg", 0);}
			selectedSMG = PlayerPrefs.GetInt("selected_smg");

			return selectedSMG;
		}
		set{ selectedSMG = value; PlayerPrefs.SetInt("selected_smg", selectedSMG);}
	}

	/// <summary>
	/// Only the key for gun 0 is checked before the defaults are written, so they are written once
	/// per device.
	/// </summary>
	public bool GetUnlockedSnipers(int sniperNo)
	{
		// setup defaults
		if( !PlayerPrefs.HasKey("unlocked_sniper_0") )
		{
			for(int i=0;i<unlockedSnipers.Length;i++)
			{
				PlayerPrefs.SetInt(string.Format("unlocked_sniper_{0}",i), (unlockedSnipers[i] == true)? 1: 0);
			}		
		}

		for(int i=0;i<unlockedSnipers.Length;i++)
		{
			// The whole array is refreshed, not just the requested slot, so the cache matches
			// PlayerPrefs before a later SetUnlockedSniper writes every slot back.
			unlockedSnipers[i] = (PlayerPrefs.GetInt(string.Format("unlocked_sniper_{0}",i)) == 1) ? true : false;
		}	
		return unlockedSnipers[sniperNo];
	}

	/// <summary>
	/// Saves every slot from the cached array, not just sniperNo.
	/// </summary>
	public void SetUnlockedSniper(int sniperNo, bool value)
	{
		unlockedSnipers[sniperNo] = value;
		for(int i=0;i<unlockedSnipers.Length;i++)
		{
			PlayerPrefs.SetInt(string.Format("unlocked_sniper_{0}",i), (unlockedSnipers[i] == true)? 1: 0);
		}
	}

	public bool GetUnlockedSMGs(int smgNo)
	{
		// setup defaults
		if( !PlayerPrefs.HasKey("unlocked_smg_0") )
		{
			for(int i=0;i<unlockedSMGs.Length;i++)
			{
				PlayerPrefs.SetInt(string.Format("unlocked_smg_{0}",i), (unlockedSMGs[i] == true)? 1: 0);
			}		
		}

		for(int i=0;i<unlockedSMGs.Length;i++)
		{
			unlockedSMGs[i] = (PlayerPrefs.GetInt(string.Format("unlocked_smg_{0}",i)) == 1) ? true : false;
		}	
		return unlockedSMGs[smgNo];
	}
	
	public void SetUnlockedSmgs(int smgNo, bool value)
	{
		unlockedSMGs[smgNo] = value;
		for(int i=0;i<unlockedSMGs.Length;i++)
		{
			PlayerPrefs.SetInt(string.Format("unlocked_smg_{0}",i), (unlockedSMGs[i] == true)? 1: 0);
		}
	}

	/// <summary>
	/// Rows are sniper indices and columns are attribute ids in GunParts order. Level 1 means no
	/// upgrade, which the attribute formulas turn into the starting stat.
	/// </summary>
	public int GetSniperUpgarde(int sniperNo, int upgradeNo)
	{
		// setup defaults
		if( !PlayerPrefs.HasKey("sniper_upgrades_0_0") )
		{
			for(int i=0; i < sniperUpgrades.GetLength(0) ;i++)
			{
				for(int j=0; j < sniperUpgrades.GetLength(1) ;j++)
				{
					PlayerPrefs.SetInt(string.Format("sniper_upgrades_{0}_{1}", i, j), sniperUpgrades[i,j]);
				}
			}		
		}
		
		for(int i=0;i < sniperUpgrades.GetLength(0);i++)
		{
			for(int j=0; j < sniperUpgrades.GetLength(1);j++)
			{
				sniperUpgrades[i,j] = (PlayerPrefs.GetInt(string.Format("sniper_upgrades_{0}_{1}",i,j)));
			}
		}
		return sniperUpgrades[sniperNo, upgradeNo];
	}
	
	public void SetSniperUpgrade(int sniperNo, int upgradeNo, int value)
	{
		sniperUpgrades[sniperNo,upgradeNo] = value;
		for(int i=0;i < sniperUpgrades.GetLength(0);i++)
		{
			for(int j=0; j < sniperUpgrades.GetLength(1);j++)
			{
				PlayerPrefs.SetInt(string.Format("sniper_upgrades_{0}_{1}",i, j), sniperUpgrades[i,j]);				
			}
		}
	}
	
	/// <summary>
	/// A row for each gun, six columns (the GunAttributesParts). maxOutGunUpgrades raises its parts
	/// 0 to 4.
	/// </summary>
	public int GetSniperPartsUpgarde(int sniperNo, int upgradeNo)
	{
		// setup defaults
		if( !PlayerPrefs.HasKey("sniper_parts_upgrades_0_0") )
		{
			for(int i=0; i < sniperPartsUpgrades.GetLength(0); i++)
			{
				for(int j=0; j < sniperPartsUpgrades.GetLength(1); j++)
				{
					PlayerPrefs.SetInt(string.Format("sniper_parts_upgrades_{0}_{1}",i,j), sniperPartsUpgrades[i,j]);
				}
			}		
		}
		
		for(int i=0;i < sniperPartsUpgrades.GetLength(0);i++)
		{
			for(int j=0; j < sniperPartsUpgrades.GetLength(1);j++)
			{
				sniperPartsUpgrades[i,j] = (PlayerPrefs.GetInt(string.Format("sniper_parts_upgrades_{0}_{1}",i,j)));
			}
		}
		return sniperPartsUpgrades[sniperNo, upgradeNo];
	}
	
	public void SetSniperPartsUpgrade(int sniperNo, int upgradeNo, int value)
	{
		sniperPartsUpgrades[sniperNo,upgradeNo] = value;
		for(int i=0; i < sniperPartsUpgrades.GetLength(0); i++)
		{
			for(int j=0; j < sniperPartsUpgrades.GetLength(1); j++)
			{
				PlayerPrefs.SetInt(string.Format("sniper_parts_upgrades_{0}_{1}",i, j), sniperPartsUpgrades[i,j]);				
			}
		}
	}
	
	/// <summary>
	/// Uses the same write-defaults-then-reload scheme with SetString and GetString. The table has a
	/// row for each gun and five columns, and starts with every cell empty.
	/// </summary>
	public string GetSniperTimedUpgrade(int sniperNo, int upgradeNo)
	{
		// setup defaults
		if( !PlayerPrefs.HasKey("sniper_parts_timed_upgrade_0_0") )
		{
			for(int i=0; i < sniperTimedUpgrade.GetLength(0); i++)
			{
				for(int j=0; j < sniperTimedUpgrade.GetLength(1); j++)
				{
					PlayerPrefs.SetString(string.Format("sniper_parts_timed_upgrade_{0}_{1}",i,j), sniperTimedUpgrade[i,j]);
				}
			}		
		}
		
		for(int i=0; i < sniperTimedUpgrade.GetLength(0); i++)
		{
			for(int j=0; j < sniperTimedUpgrade.GetLength(1); j++)
			{
				sniperTimedUpgrade[i,j] = (PlayerPrefs.GetString(string.Format("sniper_parts_timed_upgrade_{0}_{1}",i,j)));
			}
		}
		return sniperTimedUpgrade[sniperNo, upgradeNo];
	}

	public void SetSniperTimedUpgrade(int sniperNo, int upgradeNo, string value)
	{
		sniperTimedUpgrade[sniperNo, upgradeNo] = value;
		for(int i=0;i < sniperTimedUpgrade.GetLength(0);i++)
		{
			for(int j=0; j < sniperTimedUpgrade.GetLength(1);j++)
			{
				PlayerPrefs.SetString(string.Format("sniper_parts_timed_upgrade_{0}_{1}",i,j), sniperTimedUpgrade[i,j]);
			}
		}
	}	

	/// <summary>
	/// Uses the same write-defaults-then-reload scheme as the sniper tables, on a 4 by 6 table
	/// indexed by SMG and attribute id.
	/// </summary>
	public int GetSmgUpgrades(int smgNo, int upgradeNo)
	{
		// setup defaults
		if( !PlayerPrefs.HasKey("smg_upgrades_0_0") )
		{
			for(int i=0; i < smgUpgrades.GetLength(0) ;i++)
			{
				for(int j=0; j < smgUpgrades.GetLength(1) ;j++)
				{
					PlayerPrefs.SetInt(string.Format("smg_upgrades_{0}_{1}", i, j), smgUpgrades[i,j]);
				}
			}		
		}
		
		for(int i=0;i < smgUpgrades.GetLength(0);i++)
		{
			for(int j=0; j < smgUpgrades.GetLength(1);j++)
			{
				smgUpgrades[i,j] = (PlayerPrefs.GetInt(string.Format("smg_upgrades_{0}_{1}",i,j)));
			}
		}
		return smgUpgrades[smgNo, upgradeNo];
	}
	
	public void SetSmgUpgrade(int smgNo, int upgradeNo, int value)
	{
		smgUpgrades[smgNo,upgradeNo] = value;
		for(int i=0;i < smgUpgrades.GetLength(0);i++)
		{
			for(int j=0; j < smgUpgrades.GetLength(1);j++)
			{
				PlayerPrefs.SetInt(string.Format("smg_upgrades_{0}_{1}",i, j), smgUpgrades[i,j]);				
			}
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	/// <summary>
	/// Indexes the inspector array directly, so an index past its length throws
	/// IndexOutOfRangeException.
	/// </summary>
	public GunInfo GetSniperInfo(int sniperNo)
	{
		return snipersData[sniperNo];
	}

	public GunInfo GetSMGInfo(int smgNo)
	{
		return SmgsData[smgNo];
	}


	/// <summary>
	/// Works out the upgraded stat of the currently selected sniper or SMG from its starting value
	/// in GunInfo and its upgrade level. Damage, stability and range grow by 10% of the starting
	/// value per level above 1: damage 50 at level 3 gives (3-1)/10 = 0.2, then 0.2 × 50 + 50 = 60.
	/// </summary>
	public float GetSelectedGunAttributeValueByAttributeId(bool isSniper, int attributeId)
	{
		float value = 0.0f;

		// These log calls always read the selected sniper, even when isSniper is false. The
		// upgrade read also writes the sniper upgrade defaults as a side effect.
		Methods.LogString("GetSelectedGunAttributeValueByAttributeId" + isSniper + " " + attributeId + " " + SelectedSniper);

		Methods.LogString("GetSelectedGunAttributeValueByAttributeId2:" + GetSniperInfo(SelectedSniper).startingDamage);

		Methods.LogString("GetSelectedGunAttributeValueByAttributeId After:");

		Methods.LogString("GetSelectedGunAttributeValueByAttributeId3:" + GetSniperUpgarde(SelectedSniper, attributeId));

		Methods.LogString("GetSelectedGunAttributeValueByAttributeId After2:");


		
		if(isSniper)
		{
			switch(attributeId)
			{
			case (int)GunParts.Damage: value = ((GetSniperUpgarde(SelectedSniper, attributeId)-1)/10.0f) * (GetSniperInfo(SelectedSniper).startingDamage) + GetSniperInfo(SelectedSniper).startingDamage;break;
			case (int)GunParts.Stability: value = ((GetSniperUpgarde(SelectedSniper, attributeId)-1)/10.0f) * GetSniperInfo(SelectedSniper).startingStability + GetSniperInfo(SelectedSniper).startingStability;break;
			case (int)GunParts.Range: value = ((GetSniperUpgarde(SelectedSniper, attributeId)-1)/10.0f) * GetSniperInfo(SelectedSniper).startingRange + GetSniperInfo(SelectedSniper).startingRange; break;
			// Zoom and ammo grow by one per level above 1; startingAmmo 5 at level 3 gives 7.
			case (int)GunParts.Zoom: value = GetSniperInfo(SelectedSniper).startingZoom + GetSniperUpgarde(SelectedSniper, attributeId)-1; break;
			case (int)GunParts.Ammo: value = GetSniperInfo(SelectedSniper).startingAmmo + GetSniperUpgarde(SelectedSniper, attributeId)-1; break;
			// Reload time drops by 0.1 for every level, level 1 included, so startingReloadTime
			// 2.0 at level 3 gives 1.7.
			case (int)GunParts.Reload: value = GetSniperInfo(SelectedSniper).startingReloadTime - (GetSniperUpgarde(SelectedSniper, attributeId) * 0.10f); break;
			}
		}
		else
		{
			switch(attributeId)
			{
			case (int)GunParts.Damage: value = ((GetSmgUpgrades(SelectedSMG, attributeId)-1)/10.0f) * (GetSMGInfo(SelectedSMG).startingDamage) + GetSMGInfo(SelectedSMG).startingDamage;break;
			case (int)GunParts.Stability: value = ((GetSmgUpgrades(SelectedSMG, attributeId)-1)/10.0f) * (GetSMGInfo(SelectedSMG).startingStability) + GetSMGInfo(SelectedSMG).startingStability;break;
			case (int)GunParts.Range: value = ((GetSmgUpgrades(SelectedSMG, attributeId)-1)/10.0f) * (GetSMGInfo(SelectedSMG).startingRange) + GetSMGInfo(SelectedSMG).startingRange; break;
			case (int)GunParts.Zoom: value = GetSMGInfo(SelectedSMG).startingZoom + GetSmgUpgrades(SelectedSMG, attributeId) - 1; break;
			case (int)GunParts.Ammo: value = GetSMGInfo(SelectedSMG).startingAmmo + GetSmgUpgrades(SelectedSMG, attributeId) - 1; break;
			case (int)GunParts.Reload: value = GetSMGInfo(SelectedSMG).startingReloadTime - (GetSmgUpgrades(SelectedSMG, attributeId) * 0.10f); break;
			}
		}
		// An attributeId outside 0 to 5 matches no case and returns 0.
		return value;
	}

	public GunInfo GetGunInfo(bool isSniper, int gunId)
	{
		return (isSniper) ? GetSniperInfo(gunId) : GetSMGInfo(gunId);
	}

	/// <summary>
	/// Upgrades the sniper named by the running SmartDiscountManager offer. GunId is reduced by one
	/// to index the sniper rows, so an offer GunId of 1 upgrades sniper 0.
	/// </summary>
	public void maxOutGunUpgrades()
	{
		for(int i=0;i<5;i++)
		{
			// Adds 4 to the current parts level rather than setting it, so every call raises it
			// again; a part at level 1 becomes 5.
			SingeltonBase<GunInfoManager>.Instance.SetSniperPartsUpgrade((SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId)-1 ,i, SingeltonBase<GunInfoManager>.Instance.GetSniperPartsUpgarde((SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId)-1,i) + 4);
			// Sets the upgrade levels to exactly 4 for Damage, Stability, Zoom, Reload and Ammo,
			// and leaves Range in column 2 as it was.
			SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade((SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId)-1, 0, 4);
			SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade((SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId)-1, 1, 4);
			SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade((SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId)-1, 3, 4);
			SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade((SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId)-1, 5, 4);
			SingeltonBase<GunInfoManager>.Instance.SetSniperUpgrade((SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId)-1, 4, 4);
		}
	}
}
