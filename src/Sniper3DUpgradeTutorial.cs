/*
 * Runs a three-step upgrade tutorial over a background panel: select the muzzle, press upgrade,
 * then start the mission. Start opens it only while the upgrade flag is unset. Each public step
 * retypes the instruction, shows the hand and points it through the hand animation script. It also
 * switches which copied button is active, so only the current step's button shows.
 */
using UnityEngine;

public class Sniper3DUpgradeTutorial : MonoBehaviour
{

    public GameObject TutorialPanel;
    public Sniper3DTutorialDialog TutorialDialogueScript;

    public GameObject TutorialHand;
    public HandAnimationScript handAnimation;
    public GameObject UpgradeButton;

    public GameObject MuzzleButtonCopy;
    public GameObject UpgradeButtonCopy;
    public GameObject StartMissionButton;
    public GameObject BGPanel;

    string SelectMuzzleInstruction = "Tap on muzzle to select it for upgradation";
    string UpgradeMuzzleInstruction = "Tap on Upgrade button to Upgrade the Gun.";
    string ConfirmationInstruction = "Tap on Yes to confirm the Upgrade installation.";
    string PlayInstruction = "Tap on Start Mission button to start your next mission";
    void Start()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughUpgradeTutorial())
        {
            TutorialPanel.SetActive(true);
            BGPanel.SetActive(true);
            enforceMuzzleSelect();
        }
    }

    void Update()
    {
    }

   public void enforceMuzzleSelect()
   {
        // Typing is skipped while the dialog object is inactive. When it becomes active, its
        // OnEnable types its own DescriptionText instead.
        if (TutorialDialogueScript.gameObject.activeSelf)
            TutorialDialogueScript.TypeText(SelectMuzzleInstruction);
        TutorialHand.gameObject.SetActive(true);
        handAnimation.MoveToMuzzleButton();
        // Invoking by name needs the string to match the method. Later steps do not cancel it, so
        // it fires one second after this call whatever step runs next.
        Invoke("enableMuzzleButton", 1);
        UpgradeButtonCopy.SetActive(false);
   }
   void enableMuzzleButton()
   {
       MuzzleButtonCopy.SetActive(true);
   }
   public void enforceUpgrade()
   {
        if (TutorialDialogueScript.gameObject.activeSelf)
            TutorialDialogueScript.TypeText(UpgradeMuzzleInstruction);
        TutorialHand.gameObject.SetActive(true);
        handAnimation.MoveToUpgradeButton();
        MuzzleButtonCopy.SetActive(false);
        UpgradeButtonCopy.SetActive(true);
    }
    public void enforcePlay()
    {
        if (TutorialDialogueScript.gameObject.activeSelf)
            TutorialDialogueScript.TypeText(PlayInstruction);
        TutorialHand.gameObject.SetActive(true);
        // The hand is sent to the upgrade button position again. The real upgrade button is then
        // hidden and the start mission button shown in its place.
        handAnimation.MoveToUpgradeButton();
        MuzzleButtonCopy.SetActive(false);
        UpgradeButtonCopy.SetActive(false);
        UpgradeButton.SetActive(false);

        StartMissionButton.SetActive(true);
    }
   
}
