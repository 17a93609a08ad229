/*
 * The PvP screen's controls: Go starts the search for an opponent.
 */
using UnityEngine;

public class MultiplayerUIController : MonoBehaviour
{
	public void OnGoButtonPressed()
	{
		FindObjectOfType<MultiplayerManager>().SearchForOpponents();
	}
}
