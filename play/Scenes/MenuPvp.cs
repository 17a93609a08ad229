// The menu's PvP parts.
using UnityEngine;
using B = Build;

static partial class Menu
{
	// The PvP screen (from the missions screen's PvP button): the search for an opponent, whose Go button starts it.
	static void PvP(Transform root)
	{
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
