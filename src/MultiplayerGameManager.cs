/*
 * Takes on all GameManager behavior, and its empty Start adds nothing.
 */
using UnityEngine;

public class MultiplayerGameManager : GameManager {

	void Start () {
	
	}

}
