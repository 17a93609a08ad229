/*
 * Drives the store screen: on start it makes sure billing is initialized and shows coin and cash
 * balances. While enabled it shows the panel chosen by Constants.CashSelected, slides in,
 * refreshes balances after purchases and hides banner ads after ad removal.
 */
using UnityEngine;



public class InAppScreenHandler : MonoBehaviour
{
	void Start()
	{
		InAppHandler.initialize();
		reloadCash();
	}
    public TextMesh coinCurrency;
    public TextMesh cashCurrency;

    public GameObject CoinsPanel;
    public GameObject CashPanel;

    void OnEnable()
    {
		print (Constants.CashSelected);
        if (Constants.CashSelected)
        {
			CashPanel.SetActive (true);
			CoinsPanel.SetActive (false);
        }
        else
        {
			CoinsPanel.SetActive (true);
			CashPanel.SetActive (false);
		}
		LeanTween.moveLocalY(this.gameObject, 20, 1.0f).setEase(LeanTweenType.easeInBack);
		// Paired with the removals in OnDisable so a hidden screen stops receiving purchase
		// events.
		InAppHandler.AdStatusRecieved+=AdStatus;
		InAppHandler.CashPurchased+=updateCash;
    }

    void OnDisable()
    {
		InAppHandler.AdStatusRecieved-=AdStatus;
		InAppHandler.CashPurchased-=updateCash;
    }
	void updateCash(int c)
	{
		print ("Coins bought" + c);
		reloadCash ();
	}
	void reloadCash()
	{
		coinCurrency.text = ""+Constants.getPlayerCoins();
		cashCurrency.text = ""+Constants.getPlayerCash();
	}
	void AdStatus(bool status)
	{
		print ("Ad Status = " + status);
		if(status)
		{
			// Ad removal is stored in PreferenceManager before the banner is hidden.
			PreferenceManager.AdsRemoved=true;
			AdManager.hideAdmob();
		}
	}
    void removeAdsSelected()
    {
		InAppHandler.Purchase_AdRemoval ();
	}
	void restoreSelected()
	{
		InAppHandler.RestorePurchases ();
	}
    void RemoveAds()
    {
        
    }
    public void OnClosePressed()
    {
        LeanTween.moveLocalY(this.gameObject, 500, 1.0f).setEase(LeanTweenType.easeSpring);
        gameObject.SetActive(false);
		AdManager.showAdmob ();
    }
}
