// The splash screen: the first scene the game starts in.
using UnityEngine;

[Scene("Splash")]
static class SplashScene
{
	public static void Build(string scene)
	{
		new GameObject("Splash").AddComponent<Sniper3DSplashScript>();
	}
}
