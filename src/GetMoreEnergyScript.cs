/*
 * Runs the energy refill panel. A refill can spend 10 gold, be free once during the refill
 * tutorial, or come from a rewarded video. Each of these paths fills energy, redraws the top bar
 * energy and closes the panel through MainMenuManager. When gold is short, the panel closes and
 * the coin screens open instead. A rewarded video is shown only if one is already loaded;
 * otherwise a floating notice rises and hides, and the first such press also requests an ad.
 */
using Tapdaq;
using UnityEngine;
using UnityEngine.UI;

public class GetMoreEnergyScript : MonoBehaviour
{
  public AudioSource energyRefillSound;
  public Text energy_req;
  public GameObject EnergyFilledText, EnergyNotFilledText,AdNotAvailableText;
  /// <summary>
  /// Outcome of the last refill press. It is set on every press below full energy, then read to
  /// choose between refilling and opening the coin screens.
  /// </summary>
  public bool canRefill;
  /// <summary>
  /// Makes only the first press that finds no ad ready request a load; later loads are requested
  /// after each reward is granted.
  /// </summary>
  bool isRewardedVideoPressedFirstTime = true;
  // Use this for initialization
  void Start()
  {
    // Registers this panel's tween component as MainMenuManager's Energy panel, so the menu can
    // slide it in and out.
    MainMenuManager.Instance.Energy = this.GetComponent<AnimateTweenUsingPositionArray>();
  

  }

  // Update is called once per frame
  void Update()
  {

  }

  public void OnCancel()
  {
   
    MainMenuManager.Instance.OnBackButtonPressed();
  }
  
  

  /// <summary>
  /// Keeps exactly one of the pair active: the full text when energy is full, the not-full text
  /// otherwise.
  /// </summary>
  public void SetEnergyText() {
        if (EnergyManager.IsEnergyFull())
        {
            EnergyNotFilledText.SetActive(false);
            EnergyFilledText.SetActive(true);
        }
        else
        {
            EnergyNotFilledText.SetActive(true);
            EnergyFilledText.SetActive(false);
        }
    }

   
    #region UseAd for energy video
    
    public void OnRewardedVideoEnergyPressed()
    {
        if (TapdaqManager.IsRewardedAdLoaded==false)
        {
            if (isRewardedVideoPressedFirstTime)
            {
                SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
                isRewardedVideoPressedFirstTime = false;
            }
            AdNotAvailableText.SetActive(true);
            // Resets the notice to y = 30 so every press starts from the same spot. The tween then
            // lifts it 100 units to y = 130 over 1.5 s, and the hide is scheduled for the same 1.5
            // s so it vanishes as the motion ends.
            AdNotAvailableText.transform.localPosition = new Vector3(AdNotAvailableText.transform.localPosition.x, 30.0f, AdNotAvailableText.transform.localPosition.z);
            LeanTween.moveLocalY(AdNotAvailableText, AdNotAvailableText.transform.localPosition.y + 100f, 1.5f);
            Invoke(nameof(disableAdNotAvailableText), 1.5f);
            return;
        }
        
            // UnlockRewardedEnergy is passed as the callback for the shown video.
            SingeltonBase<TapdaqManager>.Instance.ShowRewardedVideo(UnlockRewardedEnergy);

       
    }

    void disableAdNotAvailableText()
    {
        AdNotAvailableText.SetActive(false);
    }



    /// <summary>
    /// The null default lets this match the video callback and also be called with no argument. It
    /// fills energy, redraws the bar, plays the sound if one is assigned and closes the panel. It
    /// then requests the next rewarded ad and logs an event tagged with Constants.Selected_Level;
    /// for example, level 4 gives Mission4:Energy:RewardedVideo:Offer:Clicked.
    /// </summary>
    void UnlockRewardedEnergy(Tapdaq.TDVideoReward reward=null)
    {
        
      
        EnergyManager.FillEnergy();
        TopBarScript.Instance.SetEnergyInTopBar(EnergyManager.EnergyPercentage);
        if (energyRefillSound)
        {
            energyRefillSound.Play();
        }
        OnCancel();
        SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
        SingeltonBase<GAManager>.Instance.LogDesignEvent(string.Format(
            "Mission" + Constants.Selected_Level + ":Energy:RewardedVideo:Offer:Clicked"));
        
      
    }
    #endregion
    /// <summary>
    /// Below full energy, this needs an EnergyRefillTutorial in the scene, because the lookup
    /// result is used directly. The first press during an unfinished refill tutorial is free and
    /// marks the tutorial done. Otherwise 10 gold is charged when the balance is at least 10, so 25
    /// becomes 15; with less gold, the coin screens open. At full energy nothing is charged and the
    /// panel just closes.
    /// </summary>
    public void OnEnergyRefillPressed()
    {
        // Always true, so the branch below runs exactly when canRefill is true.
        const bool cREFILL = true;
        
            if (EnergyManager.EnergyPercentage < 1f)
            {
                //ManagingRefillHand
                
                FindObjectOfType<EnergyRefillTutorial>().stopHandAnimCoroutine();
               
                if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughEnergyRefillTutorial() && Constants.EnergyRefillTutorialPlaying)
                {
                    canRefill = true;
                    Sniper3DTutorialPreferenceManager.SetHasBeenThroughEnergyRefillTutorial(true);
                    FindObjectOfType<EnergyRefillTutorial>().disableEnergyRefillTutorial();
                }
                else if (ServerPreference.GetGold() >= 10)
                {
                    // The order matters: deduct the gold, copy the new balance into Constants,
                    // then refresh the top bar, which reads the coin count from Constants.
                    ServerPreference.AddGold(-10);
                    Constants.setPlayerCoins(ServerPreference.GetGold());
                    FindObjectOfType<TopBarScript>().UpdatePlayerCoinsInTopBar();
                    canRefill = true;
                }
                else
                {
                    canRefill = false;
                }

                if (!canRefill)
                {
                    // Closes this panel before OnAdCoinsPressed opens the ways to get more coins and
                    // onDirectCoins their coins panel (the menu's click lock would swallow OnIAPGetCoins).
                    OnCancel();
                    MainMenuManager.Instance.OnAdCoinsPressed();
                    MainMenuManager.Instance.IAPScreen.GetComponent<IAPScreenManager>().onDirectCoins(true);
                }
                else if (cREFILL == canRefill)
                {
                    EnergyManager.FillEnergy();
                    TopBarScript.Instance.SetEnergyInTopBar(EnergyManager.EnergyPercentage);
                    if (energyRefillSound)
                    {
                        energyRefillSound.Play();
                    }
                    OnCancel();
                }
            }
            else
            {
                if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughEnergyRefillTutorial() && Constants.EnergyRefillTutorialPlaying)
                {
                    canRefill = true;
                    Sniper3DTutorialPreferenceManager.SetHasBeenThroughEnergyRefillTutorial(true);
                    FindObjectOfType<EnergyRefillTutorial>().disableEnergyRefillTutorial();
                }
                OnCancel();
            }
            
        
    }
}
