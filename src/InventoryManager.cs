/*
 * Stores four consumable item counts in PlayerPrefs, one key per item; each getter seeds a missing
 * key with 1, so a new player starts with one of each.
 */
using UnityEngine;

public class InventoryManager : SingeltonBase<InventoryManager>
{
	private int slowMoCount;
	private int armorPiercingCount;
	private int enemySpotterCount;
	private int stabalizerCount;

	public int SlowMoCount {
		get {
			if (!PlayerPrefs.HasKey ("slowmo_count")) {
				PlayerPrefs.SetInt ("slowmo_count", 1);
			}
			// The getter rereads PlayerPrefs each time, so the private field only mirrors the last
			// value read or written.
			slowMoCount = PlayerPrefs.GetInt ("slowmo_count");
			return slowMoCount;
		}
		set {
			slowMoCount = value;
			// SetInt alone does not write to disk; persistence relies on PlayerPrefs.Save or a
			// normal application quit.
			PlayerPrefs.SetInt ("slowmo_count", slowMoCount);
		}
	}

	public int ArmorPiercingCount {
		get {
			if (!PlayerPrefs.HasKey ("armor_piercing_count")) {
				PlayerPrefs.SetInt ("armor_piercing_count", 1);
			}
			armorPiercingCount = PlayerPrefs.GetInt ("armor_piercing_count");
			return armorPiercingCount;
		}
		set {
			armorPiercingCount = value;
			PlayerPrefs.SetInt ("armor_piercing_count", armorPiercingCount);
		}
	}

	public int EnemySpotterCount {
		get {
			if (!PlayerPrefs.HasKey ("enemy_spotter_count")) {
				PlayerPrefs.SetInt ("enemy_spotter_count", 1);
			}
			enemySpotterCount = PlayerPrefs.GetInt ("enemy_spotter_count");
			return enemySpotterCount;
		}
		set {
			enemySpotterCount = value;
			PlayerPrefs.SetInt ("enemy_spotter_count", enemySpotterCount);
		}
	}

	public int StabalizerCount {
		get {
			if (!PlayerPrefs.HasKey ("stabalizer_count")) {
				PlayerPrefs.SetInt ("stabalizer_count", 1);
			}
			stabalizerCount = PlayerPrefs.GetInt ("stabalizer_count");
			return stabalizerCount;
		}
		set {
			stabalizerCount = value;
			PlayerPrefs.SetInt ("stabalizer_count", stabalizerCount);
		}
	}
}
