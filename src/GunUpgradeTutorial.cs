/*
 * Runs the one-time gun upgrade tutorial when the unlocked sniper level is exactly 4 and the
 * tutorial flag is unset. After three seconds it opens the upgrades for gun 1 and redirects the
 * menu. It then steps the player through selecting the scope, pressing upgrade and pressing play.
 * Each step enables only the needed button, moves a pulsing hand and types an instruction. The
 * shared isUpgradeTutorialInProgress flag stays true from the redirect until onPlayButton, which
 * also stores completion. The later steps are public methods and are not chained inside this
 * class.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunUpgradeTutorial : MonoBehaviour {
	public GameObject Hand;
	public GameObject tutorialPanel;
	public GameObject Play;
	public GameObject[] ButtonsToDisable;
	public Transform AmmoPosition;
	public Transform UpradePosition;
	public Transform MissionPosition;
	public Transform PlayPosition;
	public GameObject AmmoButton;
	public GameObject UpgradeButton;
	public GameObject PlayButton;
	public GameObject HiglightedBarrel;
	public GameObject HiglightedMission;
	public Text DescriptionText;
	private string SelectAmmoInstruction="Tap on Scope to select it for upgradation";
	private string UpgradeAmmoInstruction="Tap on Upgrade button to Upgrade the Gun.";
	private string PlayInstruction="Tap on Play button to start your next mission";
	// Use this for initialization
	void Start () {
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughUpgradeTutorial() && SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel==4)
		{
            // The buttons are disabled at once, so nothing in ButtonsToDisable can be pressed
            // during the three-second wait. Invoke finds the method by its name.
            Invoke("redirectUpgradeScreen",3.0f);
			disableButtons();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void disableButtons()
	{
		for (int i=0; i<ButtonsToDisable.Length; i++) {
						ButtonsToDisable[i].GetComponent<Button>().enabled=false;
				}
	}
	public void redirectUpgradeScreen()
	{
		Constants.isUpgradeTutorialInProgress = true;
		// The upgrades view is opened before gun 1 is selected, and the menu is redirected
		// afterwards.
		FindObjectOfType<GunShopController>().OnUpgradesButton();
        FindObjectOfType<GunShopController>().OnGunButton(1);
		MainMenuManager.Instance.UpgradeTutorialRedirection();
        // The scope step is enforced one second after the shop screen switches.
        Invoke("EnforceAmmoButton", 1.0f);
	}
    public void EnforceAmmoButton()
    {	
		tutorialPanel.SetActive(true);
		// Upgrade stays off until the scope is chosen, which keeps the steps in order.
		UpgradeButton.GetComponent<Button>().enabled=false;
		AmmoButton.GetComponent<Button>().enabled=true;
        HiglightedBarrel.SetActive(true);
		TypeText(SelectAmmoInstruction);
		sethandPosition(AmmoPosition);
        
    }
	public void EnforceUpgradeButton()
	{	
		TypeText(UpgradeAmmoInstruction);
		HiglightedBarrel.SetActive(false);
		sethandPosition(UpradePosition);
		AmmoButton.GetComponent<Button>().enabled=false;
		UpgradeButton.GetComponent<Button>().enabled=true;
		
	}
	public void EnforceMissionButton()
	{	
		TypeText(PlayInstruction);
		sethandPosition(MissionPosition);
		UpgradeButton.GetComponent<Button>().enabled=false;
		// PlayButton is only ever enabled here, at the last step.
		PlayButton.GetComponent<Button>().enabled=true;
		HiglightedMission.SetActive(true);
		Play.SetActive(true);
	}
	public void onPlayButton()
	{
		// Completion is saved before the level starts, so Start skips the tutorial next time.
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughUpgradeTutorial(true);
		HiglightedMission.SetActive(false);	
		Constants.isUpgradeTutorialInProgress = false;
		FindObjectOfType<LevelPlayScript>().OnLevelPlayTutorial();
		
	}
	public void TypeText(string description)
	{
		
		// Any typing still running from a previous step is stopped first, so two instructions
		// never mix in the label.
		Constants.StopTextTyper(this);
		if(DescriptionText!=null)
		{
			DescriptionText.text = string.Empty;
			Constants.TextTyper(this,description,DescriptionText,0.05f,0.1f);
		}
	}
	public void sethandPosition(Transform position)
	{
		// Cancels earlier tweens on the hand, including the endless ping-pong scale from a
		// previous step, before moving it. Once the half-second move ends, the hand pulses to 1.3
		// scale and back indefinitely.
		LeanTween.cancel(Hand);
		LeanTween.move(Hand,position.position,0.5f).setOnComplete(()=>{
		LeanTween.scale(Hand,new Vector3(1.3f,1.3f,1.3f),0.5f).setLoopPingPong();
		});
	}
}
