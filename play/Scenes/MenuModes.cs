// The menu's boss parts: the boss episode (play/data/BossEpisodeInfo.json) and the boss tutorial's hints, which point at
// the boss tab and then at the play button.
using UnityEngine;
using UnityEngine.UI;
using B = Build;

static partial class Menu
{
	static void BossAndEndless(Transform root)
	{
		var lm = GameObjectOf<Sniper3DLevelManager>();
		lm._BossEpisodeInfo = B.Add<Sniper3dEpisodeInfo>("BossEpisode", lm.transform);
		Scenes.DataFrom(lm._BossEpisodeInfo, "BossEpisodeInfo");

		var t = B.Add<BossTutorial>("BossTutorial", root);
		t.gameObject.AddComponent<AudioSource>();
		t.tutorialPanel = B.Obj("BossTutorialPanel", t.transform);
		t.DescriptionText = B.Text("BossHint", t.tutorialPanel.transform);
		t.tutorialPanel.SetActive(false);
		t.Hand = B.Obj("Hand", t.transform);
		t.BossHighlight = B.Obj("BossTabHighlight", t.transform);
		t.BossPlayButtonHighlight = B.Obj("PlayButtonHighlight", t.transform);
		t.BossHighlight.SetActive(false);
		t.BossPlayButtonHighlight.SetActive(false);
		t.PlayButton = B.Obj("MissionPlayButton", mmm.LevelModes.transform, typeof(Button));
		t.BossPosition = B.Obj("BossTab", mmm.LevelModes.transform).transform;
		t.PlayPosition = t.PlayButton.transform;
		t.ButtonsToDisable = new GameObject[0];
	}
}
