/*
 * The in-mission tutorial overlays on the HUD. The numbers name the missions that teach zoom and
 * shoot, zooming in, slow motion and armor piercing. Aim, Zoom, Fire and the ability hints are the
 * steps that ShowStep swaps and DisableAll hides; Elimination (the tutorial's objective), SlowMO (the
 * slow-motion prompt) and EnemyEscaped are shown and hidden on their own.
 */
using UnityEngine;

public class Sniper3DGameplayTutorialManager : MonoBehaviour
{
	public const int ZoomShootTutorialNum = 1;
	public const int ZoomInShootTutorialNum = 2;
	public const int SlowMoTutorialNum = 3;
	public const int PiercingTutorialNum = 7;

	public Transform Aim;
	public Transform Zoom;
	public Transform Fire;
	public Transform Spotter;
	public Transform Stabalizer;
	public Transform Piercing;

	public Transform Elimination;
	public Transform SlowMO;
	public Transform EnemyEscaped;

	public void ShowStep(Transform step)
	{
		DisableAll();
		step.gameObject.SetActive(true);
	}

	public void DisableAll()
	{
		Aim.gameObject.SetActive(false);
		Zoom.gameObject.SetActive(false);
		Fire.gameObject.SetActive(false);
		Spotter.gameObject.SetActive(false);
		Stabalizer.gameObject.SetActive(false);
		Piercing.gameObject.SetActive(false);
	}
}
