/*
 * Runs a one-time tutorial that steers the player to a free energy refill. triggerTutorial checks
 * the saved flag, locks the listed buttons, and after 0.5 s calls EnforceEnergyRefillSelection.
 * That method sets Constants.EnergyRefillTutorialPlaying, relabels the refill button as free, and
 * shows the panel, highlight, typed text and moving hand. stopHandAnimCoroutine ends the click
 * sound and highlight, and disableEnergyRefillTutorial hides the visible parts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class EnergyRefillTutorial : MonoBehaviour
{
    public GameObject Hand;
    public GameObject tutorialPanel;
    public GameObject RefillButtonGem;
    public AudioClip PanelActivationSound;
    public AudioClip HandScaleSound;
    public Text RefillButtonText;
    public Text DescriptionText;
    public GameObject energyRefillHighlight;
    public Transform EnergyRefillPosition;
    public GameObject[] ButtonsToDisable;

    private string SelectEnergyRefillInstruction = "Tap on Refill Button to Refill Energy For Free";
    // Use this for initialization
    void Start()
    {
        // Reset on every scene start so the flag is only true after this scene's tutorial step has
        // begun.
        Constants.EnergyRefillTutorialPlaying = false;
    }

    public void triggerTutorial()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughEnergyRefillTutorial())
        {
            // Buttons are locked at once so they can't be pressed during the 0.5 s delay; the
            // enforce step locks them again.
            disableButtons();
            Invoke("EnforceEnergyRefillSelection", 0.5f);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void EnforceEnergyRefillSelection()
    {
        GetComponent<AudioSource>().PlayOneShot(PanelActivationSound);
        Constants.EnergyRefillTutorialPlaying = true;
        Methods.LogString("EnergyRefillTutorialPlaying=true");
        disableButtons();
        // Hiding the gem icon and writing FREE only changes what the button shows.
        RefillButtonGem.SetActive(false);
        RefillButtonText.text = "FREE";
        tutorialPanel.SetActive(true);
        energyRefillHighlight.SetActive(true);
        TypeText(SelectEnergyRefillInstruction);
        sethandPosition(EnergyRefillPosition);
    }

    public void TypeText(string description)
    {
        Constants.StopTextTyper(this);
        if (DescriptionText)
        {
            DescriptionText.text = string.Empty;
            Constants.TextTyper(this, description, DescriptionText, 0.05f, 0.1f);
        }
    }

    public void sethandPosition(Transform position)
    {
        LeanTween.move(Hand, position.position, 0.5f).setOnComplete(() =>
        {
            LeanTween.scale(Hand, new Vector3(1.3f, 1.3f, 1.3f), 0.5f).setLoopPingPong();
            // Started by name so that stopHandAnimCoroutine can stop it with the same string.
            StartCoroutine("soundCoroutine");
        });
    }

    public void stopHandAnimCoroutine()
    {
        StopCoroutine("soundCoroutine");
        // Stopping the sound also hides the highlight, while the hand's scale tween keeps running.
        energyRefillHighlight.SetActive(false);
    }
    IEnumerator soundCoroutine()
    {
        while (!false)
        {

            // Scale peaks at 1.3, so a threshold of 1.25 clicks near the top of each pulse, then
            // waits one 0.5 s half-cycle.
            if (Hand.transform.localScale.x >= 1.25f)
            {
                GetComponent<AudioSource>().PlayOneShot(HandScaleSound);
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
            }

        }

    }
    void disableButtons()
    {
        for(int i=0;i<ButtonsToDisable.Length;i++)
        {
            ButtonsToDisable[i].GetComponent<Button>().enabled=false;
        }
    }
    public void disableEnergyRefillTutorial()
    {
        // The sound loop is not stopped here; stopHandAnimCoroutine does that.
        Hand.SetActive(false);
        tutorialPanel.SetActive(false);
        energyRefillHighlight.SetActive(false);
    }

}
