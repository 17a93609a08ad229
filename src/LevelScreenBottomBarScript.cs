/*
 * Level-screen bottom bar: registers its tween component with MainMenuManager on start and
 * forwards store and upgrade presses to MainMenuManager and the assigned GunShopController.
 */
using UnityEngine;

public class LevelScreenBottomBarScript : MonoBehaviour
{
    void Start()
    {
		MainMenuManager.Instance.LevelScreenBottomBar = this.GetComponent<AnimateTweenUsingPositionArray>();   
    }
    void Update()
    {
    }
	public GunShopController UpgradeController;
    public void OnStoreButton()
    {
		Constants.pvpTutorialPlaying = false;
		// Throws NullReferenceException if no PVPTutorial exists in the scene.
		FindObjectOfType<PVPTutorial>().DisablePlayButtonEnforce();
		MainMenuManager.Instance.OnStoreButtonPressed ();

    }
    public void onUpgradesButton()
    {
		MainMenuManager.Instance.OnUpgradesButtonPressed ();
		UpgradeController.OnUpgradesButton ();
		// The upgrade screen opens with gun 1 selected.
		UpgradeController.OnGunButton (1);
    }
	public void ForceClickFirstAttribute(){
		UpgradeController.OnGunButton (1);
	}
}
