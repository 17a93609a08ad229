// The menu's PvP parts.
using UnityEngine;
using B = Build;

static partial class Menu
{
	// The PvP screen (from the missions screen's PvP button): the search for an opponent, whose Go button starts it.
	// The PvP tutorial (made with the store's part) pops the PvP button once PvP unlocks and gives a hint while searching.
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

		var t = GameObjectOf<PVPTutorial>();
		B.Text("PvPButtonLabel", t.PVPButton.transform, "PVP");
		t.pvpPromptBG = B.Text("PvPUnlocked", t.transform, "PVP UNLOCKED").gameObject;
		t.pvpPromptBG.SetActive(false);
		t.tutorialPanel = B.Obj("PvPTutorialPanel", t.transform);
		t.DescriptionText = B.Text("PvPHint", t.tutorialPanel.transform);
		t.tutorialPanel.SetActive(false);
		t.Hand = B.Obj("PvPHand", t.transform);
	}
}
