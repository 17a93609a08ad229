// The menu's PvP parts.
using UnityEngine;
using B = Build;

static partial class Menu
{
	// The PvP screen (from the missions screen's PvP button): the search for an opponent, whose Go button starts it; and the
	// message the PvP buttons show while PvP is locked.
	static void PvP(Transform root)
	{
		var locked = GameObjectOf<GameModesScript>().UnlockMessage = B.Text("PvPLocked", root, "Clear 5 missions to unlock PvP");
		locked.gameObject.SetActive(false);
		var p = B.Panel("PvP", root);
		var s = p.gameObject.AddComponent<PVPScript>();
		s.MultiplayerConnectionStatus = B.Text("SearchStatus", p.transform);
		Scenes.LeaveEmpty(s, "Player1Box", "Player2Box");
		p.gameObject.AddComponent<MultiplayerUIController>();
		var m = p.gameObject.AddComponent<MultiplayerManager>();
		m.PVPScreen = s;
		Scenes.LeaveEmpty(m, "BotPrefab", "enemyhandler");
		mmm.PvP = p;
	}
}
