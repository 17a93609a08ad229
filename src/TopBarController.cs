/*
 * Shows gold, gems, energy and XP from UIPrefrences in a top bar and forwards its buttons to
 * MenuManager. SetupValues writes the labels and bars straight away; on every call after the first
 * it also plays a coin sound and, after one second, counts the gold and gems labels up from 100
 * and 5 below the stored totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarController : MonoBehaviour
{
    public Image xpBar;
    public Text xpLabel;
    public Image EnergyBar;
    public Text goldLabel;
    public Text gemsLabel;

    /// <summary>
    /// Cleared by the first SetupValues, so the count-up is skipped when the bar first appears.
    /// </summary>
    bool isFirstTime = true;

    // Use this for initialization
    void Start ()
    {
        SetupValues();
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    public void OnPressBackButton()
    {
        MenuManager.Instance.OnBack();
    }

    public void OnPressShopButton()
    {
        MenuManager.Instance.LoadMenu(MenuManager.MenuStates.SHOP3);

        FindObjectOfType<NORRELIATapdaqHandler>().CloseMenuAd();
    }

    public void OnPressEnergyRefillButton()
    {
        // The refill menu opens only while energy is below the cap.
        if (UIPrefrences.Energy < UIPrefrences.maxEnergy)
        {
            MenuManager.Instance.LoadMenu(MenuManager.MenuStates.ENERGYREFILL);

            FindObjectOfType<NORRELIATapdaqHandler>().CloseMenuAd();
        }
    }

    public void SetupValues()
    {
        if (!isFirstTime)
        {
            // iTween calls the named handlers below on this object with each tweened value, so
            // renaming them stops the count-up.
            iTween.ValueTo(gameObject, iTween.Hash("from", UIPrefrences.Gold-100, "to", UIPrefrences.Gold, "delay", 1.0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject, "onupdate", "GoldLabelAnimation"));
            iTween.ValueTo(gameObject, iTween.Hash("from", UIPrefrences.Gems-5, "to", UIPrefrences.Gems, "delay", 1.0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject, "onupdate", "GemLabelAnimation"));

            if (SoundManager.GetInstance() != null)
            {
                SoundManager.GetInstance().Play(SoundManager.Sound.COIN);
            }
        }

        goldLabel.text = UIPrefrences.Gold.ToString();
        gemsLabel.text = UIPrefrences.Gems.ToString();
        // Both operands are floats, giving a 0 to 1 fraction; energy 5 fills half the bar.
        EnergyBar.fillAmount = UIPrefrences.Energy / UIPrefrences.maxEnergy;
        xpLabel.text = UIPrefrences.GetCurrentXpLevel().ToString();
        // Total XP over the next threshold, not progress within the level: XP 20 is level 2, so
        // the bar shows 20/30.
        xpBar.fillAmount = UIPrefrences.Xp / UIPrefrences.GetXpAtLevel();

        isFirstTime = false;
    }

    public void UpdateEnergyBar()
    {
        EnergyBar.fillAmount = UIPrefrences.Energy / UIPrefrences.maxEnergy;
    }

    public void UpdateValues()
    {
        SetupValues();
    }

    void GoldLabelAnimation(float value)
    {
        // Rounds the tweened float to a whole number for display.
        goldLabel.text = Mathf.RoundToInt(value).ToString();
    }

    void GemLabelAnimation(float value)
    {
        gemsLabel.text = Mathf.RoundToInt(value).ToString();
    }

}
