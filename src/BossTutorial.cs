/*
 * Runs a two-step tutorial that points the player first at a boss and then at its play button.
 * Start checks a saved flag, the unlocked level and whether the player came from gameplay, then
 * schedules EnforceBossSelection after 3 seconds. That step sets Constants.bossTutorialPlaying,
 * and EnforceBossPlay only advances while that flag is set. Each step types its instruction, swaps
 * highlights and moves the pointing hand, whose pulsing scale drives a repeating click sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BossTutorial : MonoBehaviour {
    public GameObject Hand;
    public GameObject tutorialPanel;
    public GameObject PlayButton;
    public AudioClip PanelActivationSound;
    public AudioClip HandScaleSound;
    public Text DescriptionText;
    public Transform BossPosition;
    public Transform PlayPosition;
    public GameObject BossHighlight;
    public GameObject BossPlayButtonHighlight;

    public GameObject[] ButtonsToDisable;


    private string SelectBossInstruction = "Tap on Boss to play Boss Missions";
    private string SelectBossPlayInstruction = "Tap on Play Button to Start Boss Mission";
    // Use this for initialization
    void Start()
    {
         // Reset on every scene start so EnforceBossPlay does nothing unless this scene's first
         // step has run.
         Constants.bossTutorialPlaying = false;
        // The level check uses equality, so the tutorial can only start on the visit where the
        // unlocked level is exactly the boss unlock level.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughBossTutorial() && LevelInfoManager.Instance.UnlockedSniperLevel == LevelInfoManager.Instance.UnlockBossAt && Constants.isComingFromGameplay)
        {
            disableButtons();
            Invoke("EnforceBossSelection", 3f);
        }

    }

    // Update is called once per frame
    void Update()
    {
     
    }

    public void EnforceBossSelection()
    {
        GetComponent<AudioSource>().PlayOneShot(PanelActivationSound);
        Constants.bossTutorialPlaying = true;
        disableButtons();
        // The play button stays inert until the boss is picked; EnforceBossPlay enables it again.
        PlayButton.GetComponent<Button>().enabled = false;
        tutorialPanel.SetActive(true);
        TypeText(SelectBossInstruction);
        BossHighlight.SetActive(true);
        sethandPosition(BossPosition);


    }

    public void EnforceBossPlay()
    {
        GetComponent<AudioSource>().PlayOneShot(PanelActivationSound);
        // The panel sound plays whether or not the tutorial is running; only the visual step is
        // gated by the flag.
        if (Constants.bossTutorialPlaying)
        {
            PlayButton.GetComponent<Button>().enabled = true;
            tutorialPanel.SetActive(true);
            TypeText(SelectBossPlayInstruction);
            sethandPosition(PlayPosition);
            BossHighlight.SetActive(false);
            BossPlayButtonHighlight.SetActive(true);
        }
    }

    public void TypeText(string description)
    {
        // Any typing still running is stopped first so two typers never write into the same Text.
        Constants.StopTextTyper(this);
        if (DescriptionText)
        {
            DescriptionText.text = string.Empty;
            Constants.TextTyper(this, description, DescriptionText, 0.05f, 0.1f);
        }
    }

    public void sethandPosition(Transform position)
    {
        // Stops the old sound loop before moving, so that only the loop started when this move
        // completes is running.
        StopCoroutine("soundCoroutine");
        LeanTween.move(Hand, position.position, 0.5f).setOnComplete(() =>
        {
            // The hand pulses between its current scale and 1.3, with each half-cycle lasting 0.5
            // s.
            LeanTween.scale(Hand, new Vector3(1.3f, 1.3f, 1.3f), 0.5f).setLoopPingPong();
            StartCoroutine("soundCoroutine");
        });
    }
    void disableButtons()
    {
        for (int i = 0; i < ButtonsToDisable.Length; i++)
        {
            ButtonsToDisable[i].GetComponent<Button>().enabled = false;
        }
    }

    public void stopHandAnimCoroutine()
    {
        StopCoroutine("soundCoroutine");
    }
    IEnumerator soundCoroutine()
    {
        // Loops until stopped by name. It polls every 0.1 s, and after a click it waits 0.5 s (one
        // half-cycle), so it clicks about once per peak: for example, scale reaches 1.25, a click
        // plays, and by the next check the hand is shrinking.
        while (!false)
        {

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
    /// <summary>
    /// Hides only the two highlights; the panel and hand are left as they are.
    /// </summary>
    public void disableHighlights()
    {
        BossHighlight.SetActive(false);
        BossPlayButtonHighlight.SetActive(false);
    }
}
