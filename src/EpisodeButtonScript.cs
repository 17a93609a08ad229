/*
 * Locks the episode button while the player's XP level is below unlockLevel, disabling its
 * collider and showing the required level.
 */
using UnityEngine;

public class EpisodeButtonScript : MonoBehaviour {
	public TextMesh text;
	public GameObject lockSprite;
	public int unlockLevel=5;
	// Use this for initialization
	void Start () {
		if (PreferenceManager.getXP_LEVEL() < unlockLevel)
		{
			GetComponent<Collider>().enabled=false;
			text.text="UNLOCK AT LEVEL "+unlockLevel;
			lockSprite.SetActive(true);
		}
	}
}
