// The loading screen between the menu and the missions: SwitchScreenScript loads SwitchScreenScript.Target.
using UnityEngine;
using UnityEngine.UI;
using B = Build;

[Scene("LoadingScene")]
static class LoadingScene
{
	public static void Build(string scene)
	{
		var s = new GameObject("Loading").AddComponent<SwitchScreenScript>();
		s.loading = B.Add<TextMesh>("LoadingText", s.transform);
		s.loadingBar = B.Add<Image>("LoadingBar", s.transform);
	}
}
