/*
 * Keeps the top bar in step with the player's coins, cash, XP level and energy. It publishes
 * itself as TopBarScript.Instance in Start and registers its tweens with MainMenuManager. While
 * enabled, it listens for cash purchases and energy changes. Energy is shown in tenths, and the
 * bar animates toward each new value in steps of 0.01. The bar can also show a rewarded video that
 * grants one coin.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour
{
    /// <summary>
    /// Set only in Start, so it is null until this bar has started.
    /// </summary>
    public static TopBarScript Instance;

    public Image _EnergyBar;
    public Image _LevelupBar;
    public Text _EnergyValue, _LevelupValue;
    public Text _PlayerCash, _PlayerCoins;
    private int GemReward = 1;
    public GameObject rewardedADBtn;
    public GameObject sparkle;
    public AudioSource energyConsumedSound;
    // Use this for initialization
    private void OnEnable()
    {
        // These subscriptions are paired with removals in OnDisable, so a disabled bar receives no
        // callbacks.
        InAppHandler.CashPurchased +=updateCash;
        EnergyManager.onEnergyUpdate += SetEnergyInTopBar;
    }

    private void OnDisable()
    {
        InAppHandler.CashPurchased -= updateCash;
        EnergyManager.onEnergyUpdate -= SetEnergyInTopBar;
    }
    void Start()
    {
        Instance = this;
        MainMenuManager.Instance.TopBar = GetComponent<AnimateTweenUsingPositionArray>();
        MainMenuManager.Instance.rewardedAdButton = rewardedADBtn.GetComponent<AnimateTweenUsingPositionArray>();

        UpdatePlayerCashInTopBar();
        UpdatePlayerCoinsInTopBar();
        UpdateLevelUpInTopBar();

        SetEnergyInTopBar(EnergyManager.EnergyPercentage);


        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.MENU_BG);
        }    
    }
    
    void updateCash(int c)
    {
        print("Coins bought" + c);
        reloadCash();
    }

    public void reloadCash()
    {
        _PlayerCoins.text = Constants.getPlayerCoins().ToString();
        _PlayerCash.text = Constants.getPlayerCash().ToString();
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void UpdatePlayerCoinsInTopBar()
    {
        _PlayerCoins.text = string.Empty + Constants.getPlayerCoins();
    }

    public void UpdatePlayerCashInTopBar()
    {
        _PlayerCash.text = string.Empty + Constants.getPlayerCash();
    }

    public void UpdateLevelUpInTopBar()
    {
        int total = 1, current = 1;
        _LevelupValue.text = (PreferenceManager.getXP_LEVEL(ref total, ref current)).ToString();
        float totalCount = (float)total;
        float currentCount = (float)current;

        // The fill is current over total XP; for example, 30 of 120 gives 0.25.
        _LevelupBar.fillAmount = currentCount / totalCount;

    }

    // Shows the energy MenuManager.DeductEnergyWithAnimation has just taken (the same pool as EnergyManager's).
    public void ReduceEnergyInTopBar()
    {
        Methods.playSound(energyConsumedSound);
        // Rounds down to tenths: 0.45 gives 4, so the bar aims at 0.4 and the text shows 4.
        float x = Mathf.Floor(EnergyManager.EnergyPercentage * 10);
        StartCoroutine(animateEnergyBar(x / 10));
        _EnergyValue.text = (Mathf.Floor(EnergyManager.EnergyPercentage * 10)).ToString();
    }

    public void SetEnergyInTopBar(float EnergyValue)
    {
        // The small margin keeps a product just under a whole number from losing a tenth; for
        // example, 0.73 gives floor(7.301) = 7 and a target of 0.7. The sparkle shows only at full
        // energy.
        float x = Mathf.Floor(EnergyValue * 10+0.001f);

        StartCoroutine(animateEnergyBar(x / 10));
        _EnergyValue.text = x.ToString();
        sparkle.SetActive((EnergyValue < 1) ? false : true);
    }

    /// <summary>
    /// Moves the fill by 0.01 every 0.01 s toward value, so 0.3 to 0.7 takes 40 steps. A rising
    /// fill after gameplay jumps straight to the value.
    /// </summary>
    IEnumerator animateEnergyBar(float value)
    {
        float temp = _EnergyBar.fillAmount;
        yield return new WaitForSeconds(0.01f);

        if (temp > value)
        {
            while (temp >= value)
            {
                temp -= 0.01f;
                _EnergyBar.fillAmount = temp;
                yield return new WaitForSeconds(0.01f);
            }
            _EnergyBar.fillAmount = value;
        }
        else
        {
            if (!Constants.isComingFromGameplay)
            {
                while (temp <= value)
                {
                    temp += 0.01f;
                    _EnergyBar.fillAmount = temp;
                    yield return new WaitForSeconds(0.01f);
                }
                _EnergyBar.fillAmount = value;
            }
            else
            {
                _EnergyBar.fillAmount = value;
            }
        }

    }

    public void OnEnergyPressed()
    {
        MainMenuManager.Instance.OnEnergyPressed();
    }

    public void OnAddCoinsButtonPressed()
    {
        MainMenuManager.Instance.OnAdCoinsPressed();
    }



    public void OnRewardedVideoButton()
    {
        // Closes the menu ad before showing the video; AddReward is passed as its callback.
        SingeltonBase<NORRELIATapdaqHandler>.Instance.CloseMenuAd();
        SingeltonBase<TapdaqManager>.Instance.ShowRewardedVideo(AddReward);

    }

    void AddReward(Tapdaq.TDVideoReward type)
    {
        ///Give reward to the user for showing cash incentive Ads
        Constants.incrementPlayerCoins(GemReward);
        // Refreshes the coin text, then requests the next rewarded ad for a later press.
        UpdatePlayerCoinsInTopBar();
        SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
    }


}
