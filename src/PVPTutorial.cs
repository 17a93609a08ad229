/*
 * Runs the one-time PvP tutorial. On start it clears the shared pvpTutorialPlaying flag. It plays
 * a PvP button reveal only if the tutorial is unfinished, the unlocked sniper level is exactly 6
 * and the player came from gameplay. The button moves to position 0, waits two seconds and scales
 * up threefold with a sound. Three seconds later it moves to position 1 and scales back, and the
 * background hides one second after that. Public Enforce methods then show the panel, type an
 * instruction and move a hand that pulses while soundCoroutine plays a sound at each pulse peak.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PVPTutorial : MonoBehaviour {
	public GameObject Hand;
	public GameObject tutorialPanel;
	public GameObject PlayButton;
	public AudioClip PanelActivationSound;
	public AudioClip HandScaleSound;
	public Text DescriptionText;
	public Transform PVPPosition;
	public Transform PVPPlayPosition;
	public GameObject PvPHighlight;
	public GameObject PVPPlayButtonHighlight;
	public GameObject[] ButtonsToDisable;
	public AnimateTweenUsingPositionArray PVPButton;
	public GameObject pvpPromptBG;
	
	private string SelectPVPInstruction="Tap on PVP to play an Online Match";
	private string SelectPVPPlayInstruction="Tap on Play Button to Start an Online Match";
	private string WaitForBotInstruction="Lets wait for another player to connect.";

	// Use this for initialization
	void Start () {
		// Cleared at start, so EnforcePVPPlay does nothing until something sets the flag again.
		Constants.pvpTutorialPlaying = false;
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughPVPTutorial() && SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel==6 && Constants.isComingFromGameplay)
		{	
			disableButtons();
			pvpPromptBG.SetActive(true);
			StartCoroutine(scaleAndRepositionPVPButton());
		}
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator scaleAndRepositionPVPButton()
	{
		// The last two arguments are passed as false and 0 to MoveToPostion.
		PVPButton.MoveToPostion(0,false,0);
		yield return new WaitForSeconds(2.0f);
		iTween.ScaleTo(PVPButton.gameObject,new Vector3(3.0f,3.0f,3.0f),0.7f);
		if(SoundManager.GetInstance())
			SoundManager.GetInstance().Play(SoundManager.Sound.PVPUnlockSound);
		// The three seconds count from the start of the scale-up, which itself lasts 0.7 seconds.
		// Invoke finds AnimatePVPButton by name.
		Invoke("AnimatePVPButton",3.0f);
	}
	public void AnimatePVPButton()
	{
		PVPButton.MoveToPostion(1,false,0);
		iTween.ScaleTo(PVPButton.gameObject,new Vector3(1.0f,1.0f,1.0f),1.0f);
		// The background hides one second later, when the 1.0 second scale-back ends.
		Invoke("DisableBG",1.0f);
	}
	void DisableBG()
	{
		pvpPromptBG.SetActive(false);
	}
	public void EnforcePVPSelection()
	{
		GetComponent<AudioSource>().PlayOneShot(PanelActivationSound);
		Methods.LogString("pvpTutorialPlaying=true");
		disableButtons();
		tutorialPanel.SetActive(true);
		TypeText(SelectPVPInstruction);
		sethandPosition(PVPPosition);
		PvPHighlight.SetActive(true);
	}
	public void EnforcePVPPlay()
	{
		GetComponent<AudioSource>().PlayOneShot(PanelActivationSound);
		// Proceeds only when the shared flag is already set, for example by EnforceWaitForBot.
		// Otherwise only the panel sound plays.
		if (Constants.pvpTutorialPlaying)
		{		
			PlayButton.GetComponent<Button>().enabled=true;
			tutorialPanel.SetActive(true);
			if(SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.PVP)
			{
				Constants.pvpTutorialPlaying = true;
			}
			TypeText(SelectPVPPlayInstruction);
			sethandPosition(PVPPlayPosition);
			PvPHighlight.SetActive(false);
			PVPPlayButtonHighlight.SetActive (true);
		}	
	}
	public void EnforceWaitForBot()
	{
		// Does nothing once the tutorial is stored as finished. Otherwise it sets the shared flag,
		// which lets EnforcePVPPlay run later, and hides the hand.
		if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughPVPTutorial())
		   return;
		   
			GetComponent<AudioSource>().PlayOneShot(PanelActivationSound);
			Constants.pvpTutorialPlaying = true;
			if (Constants.pvpTutorialPlaying)
			{		
				disableButtons();
				tutorialPanel.SetActive(true);
				TypeText(WaitForBotInstruction);
                Hand.SetActive(false);
			}	
	}
	public void TypeText(string description)
	{
		
		// Stops any typing still running from an earlier step before the label is cleared.
		Constants.StopTextTyper(this);
		if(DescriptionText!=null)
		{
			DescriptionText.text = string.Empty;
			Constants.TextTyper(this,description,DescriptionText,0.05f,0.1f);
		}
	}
	public void sethandPosition(Transform position)
	{
        // Coroutines started by name can only be stopped by name. The sound loop stops here and
        // restarts only after the hand reaches its target.
        StopCoroutine("soundCoroutine");

		LeanTween.move(Hand,position.position,0.5f).setOnComplete(()=>{
			LeanTween.scale(Hand,new Vector3(1.3f,1.3f,1.3f),0.5f).setLoopPingPong();
            // Started inside the completion callback, so sounds begin only once the hand is
            // pulsing.
            StartCoroutine("soundCoroutine");

        });
	}
	void disableButtons()
	{
		for (int i=0; i<ButtonsToDisable.Length; i++) {
				}
	}
    public void stopHandAnimCoroutine()
    {
        StopCoroutine("soundCoroutine");

    }
    IEnumerator soundCoroutine()
    {
        while (true)
        {
            // Plays the sound when the pulsing hand nears its 1.3 peak, then waits 0.5 seconds,
            // one pulse length. Otherwise it checks again every 0.1 seconds. The loop never ends
            // on its own, so StopCoroutine is required.
            if(Hand.transform.localScale.x >= 1.25f)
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
	public void disableHighlights()
	{
		PvPHighlight.SetActive(false);
		PVPPlayButtonHighlight.SetActive (false);
	}
	/// <summary>
	/// Hides the panel, clears the shared flag so EnforcePVPPlay does nothing again, and stops the
	/// hand sound loop.
	/// </summary>
	public void DisablePlayButtonEnforce()
	{
		tutorialPanel.SetActive(false);
		Constants.pvpTutorialPlaying=false;
		PVPPlayButtonHighlight.SetActive (false);
        StopCoroutine("soundCoroutine");

	}
}
