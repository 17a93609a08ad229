/*
 * Shows a pointing hand on the missions screen: each Enforce method first hides both enforcer
 * overlays, then shows one and moves the hand to its button over two seconds.
 */
using UnityEngine;

public class MissionsScreenTutorialManager : MonoBehaviour {

	public GameObject EndlessEnforcer;
	public GameObject HandObject;
	public Transform EndlessButtonPosition;

	public GameObject PlayEnforcer;
	public Transform PlayButtonPosition;

	public void EnforceEndlessTutorial()
	{
		DisableAll();

		// Once the endless tutorial is recorded as done, both overlays stay hidden.
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughEndlessTutorial())
		{
			EndlessEnforcer.SetActive(true);
			HandObject.SetActive(true);
			LeanTween.move(HandObject, EndlessButtonPosition.position, 2.0f);
		}
	}
	
	public void EnforcePlayButton()
	{
		DisableAll();
		PlayEnforcer.SetActive(true);
		HandObject.SetActive(true);
		LeanTween.move(HandObject, PlayButtonPosition.position, 2.0f);
	}
	
	public void DisableAll()
	{
		EndlessEnforcer.SetActive(false);
		PlayEnforcer.SetActive(false);
	}
}
