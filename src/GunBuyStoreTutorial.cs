/*
 * Steps through a store tutorial for buying and equipping a gun. Each step method first calls
 * DisableAll to hide every step panel and the hand, then shows only its own panel, so exactly one
 * step is visible at a time. Every step except the welcome is skipped once the saved buy-gun
 * tutorial flag is set. For the buy and confirm steps, the hand slides to fixed local positions.
 */
using UnityEngine;

public class GunBuyStoreTutorial : MonoBehaviour {
	public Transform Welcome;
	public Transform SelectGun;
	public Transform ClickBuy;
	public Transform ConfirmBuy;
	public Transform EquipGun;
	public Transform Back;
    public Transform PlayPanel;
	
	public GameObject gunButton;
	public GameObject BuyButton;
	public GameObject HandAnimation;
    public GameObject StartButtonEp1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Unlike the other steps, the welcome shows without checking the saved flag.
	/// </summary>
	public void enforceWelcomeDialogue(){
		DisableAll ();
		Welcome.gameObject.SetActive (true);
	
}
	public void EnforceGunSelection(){
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            // The buy button's parent is hidden so only gun choice is possible; EnforceGunBuy
            // shows it again.
            BuyButton.transform.parent.gameObject.SetActive(false);
            SelectGun.gameObject.SetActive(true);
            HandAnimation.SetActive(true);
        }
	}
	public void EnforceGunBuy(){
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            BuyButton.transform.parent.gameObject.SetActive(true);
            ClickBuy.gameObject.SetActive(true);
            HandAnimation.SetActive(true);
            // A local position relative to the hand's parent, taking 1 s; the numbers match the
            // store layout.
            LeanTween.moveLocal(HandAnimation, new Vector3(298f, -154.1f, 0f), 1f);
        }
	}
	public void EnforceGunEquip(){
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            HandAnimation.SetActive(true);
            EquipGun.gameObject.SetActive(true);
        }
	}
	public void EnforceGunBuyConfirmation(){
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            HandAnimation.SetActive(true);
            ConfirmBuy.gameObject.SetActive(true);
            LeanTween.moveLocal(HandAnimation, new Vector3(47.85f, -126.3f, 0f), 1f);
        }
	}
    public void enforcePlay()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            // The start button pulses to 110% with no end; DisableAll does not stop this tween.
            LeanTween.scale(StartButtonEp1, Vector3.one * 1.1f, 0.5f).setLoopPingPong();
            PlayPanel.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Back and gunButton are not touched here.
    /// </summary>
    public void DisableAll()
    {
        SelectGun.gameObject.SetActive(false);
        ClickBuy.gameObject.SetActive(false);
        ConfirmBuy.gameObject.SetActive(false);
        EquipGun.gameObject.SetActive(false);
        Welcome.gameObject.SetActive(false);
        HandAnimation.SetActive(false);
        PlayPanel.gameObject.SetActive(false);
    }
}
