/*
 * Turns the HUD's events into the gameplay tutorial's steps. In the first two tutorial missions,
 * until their tutorial is recorded as done, BEGIN shows the objective and the aim step; aiming at a
 * target brings the zoom step, zooming the fire step, and a shot clears the steps. In the slow-motion
 * mission BEGIN shows the objective and the slow-motion prompt, and slow motion brings the fire
 * step. The first spotter and stabilizer uses, and armor piercing in the piercing mission, show
 * their hint until the next shot. Without a tutorial manager (PvP) nothing happens.
 */
using System.Collections;
using UnityEngine;

public class TutorialActivator : MonoBehaviour
{
	public static TutorialActivator Instance;

	public Sniper3DGameplayTutorialManager TutorialManager;
	public KillShotManager killShotManager;
	public GameObject Player;

	void Awake()
	{
		Instance = this;
	}

	bool IsAimTutorial()
	{
		return Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()
			|| Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2();
	}

	bool IsSlowMoTutorial()
	{
		return Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3();
	}

	bool IsShowing(Transform step)
	{
		return step.gameObject.activeSelf;
	}

	public void TUtorialAim()
	{
		if (!TutorialManager || !IsAimTutorial())
			return;
		TutorialManager.ShowStep(TutorialManager.Aim);
		StartCoroutine(WaitForAim());
	}

	IEnumerator WaitForAim()
	{
		while (!killShotManager.isEnemyInAim())
			yield return null;
		if (IsShowing(TutorialManager.Aim))
			TutorialManager.ShowStep(TutorialManager.Zoom);
	}

	public void ActivateTutorialOnBegin()
	{
		if (!TutorialManager || !IsAimTutorial() && !IsSlowMoTutorial())
			return;
		TutorialManager.Elimination.gameObject.SetActive(true);
		if (IsSlowMoTutorial())
			TutorialManager.SlowMO.gameObject.SetActive(true);
	}

	public void ActivateTutorialOnZoom()
	{
		if (!TutorialManager)
			return;
		if (IsShowing(TutorialManager.Aim) || IsShowing(TutorialManager.Zoom))
			TutorialManager.ShowStep(TutorialManager.Fire);
	}

	public void ActivateTutorialOnFirePressed()
	{
		if (!TutorialManager)
			return;
		if (!IsShowing(TutorialManager.Aim) && !IsShowing(TutorialManager.Zoom))
			TutorialManager.DisableAll();
	}

	public void ActivateTutorialOnSlowMoPressed()
	{
		if (!TutorialManager)
			return;
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughSlowMoTutorial(true);
		if (IsShowing(TutorialManager.SlowMO))
		{
			TutorialManager.SlowMO.gameObject.SetActive(false);
			TutorialManager.ShowStep(TutorialManager.Fire);
		}
	}

	public void ActivateTutorialOnSpotterPressed()
	{
		if (!TutorialManager || Sniper3DTutorialPreferenceManager.GetHasBeenThroughSpotterTutorial())
			return;
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughSpotterTutorial(true);
		TutorialManager.ShowStep(TutorialManager.Spotter);
	}

	public void ActivateTutorialOnSTabalizerPressed()
	{
		if (!TutorialManager || Sniper3DTutorialPreferenceManager.GetHasBeenThroughStabalizerTutorial())
			return;
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStabalizerTutorial(true);
		TutorialManager.ShowStep(TutorialManager.Stabalizer);
	}

	public void ActivateTutorialOnArmorPiercing()
	{
		if (!TutorialManager || Constants.Selected_Level != Sniper3DGameplayTutorialManager.PiercingTutorialNum
			|| Sniper3DTutorialPreferenceManager.GetHasBeenThroughPiercingTutorial())
			return;
		TutorialManager.ShowStep(TutorialManager.Piercing);
	}

	public void ActivateTutorialOnFreePiercerPressed()
	{
		ActivateTutorialOnArmorPiercing();
	}
}
