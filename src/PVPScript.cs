/*
 * Fills and animates the PvP matchmaking panel. The set methods write player data into shared
 * Constants fields and the update methods copy those fields into UI Text, so a set call must come
 * before its update. Two coroutines, started and stopped by string name, animate a dot-cycling
 * connection status and a 3-2-1 countdown. In tutorial mode, Start asks the MultiplayerManager to
 * begin a tutorial match.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;
using UnityEngine.UI;
using System;

public class PVPScript : MonoBehaviour {

	public AnimateTweenUsingPositionArray Player1Box;
	public AnimateTweenUsingPositionArray Player2Box;
	public Text MultiplayerConnectionStatus;
	public Text ObjectiveText;
	public Text CountDownTitle;
	public Text CountDownNum;
	public Text Player1Name;
	public Text Player1Rank;
	public Text Player1Gun;
	public Text Player2Name;
	public Text Player2Rank;
	public Text Player2Gun;


	public string[] BotNames;
	public string[] GunNames;


	// Use this for initialization
	void Start () {
		if (Constants.pvpTutorialPlaying) {
			FindObjectOfType<MultiplayerManager>().startMatchForTutorial();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// The stored rank is one more than the given rank (0 shows as 1), a null name becomes "Player
	/// 1", and the gun name comes from the currently selected gun.
	/// </summary>
	public void setPlayer1Data(string name,int rank)
	{
		Constants.Player1Name = name;
		Constants.Player1Rank = rank+1;
		
		if (Constants.Player1Name == null)
			Constants.Player1Name = "Player 1";
		Constants.Player1GunName =  SingeltonBase<GunInfoManager>.Instance.GetSniperInfo(PreferenceManager.getSelectedGun()).name;
	}
	public void updatePlayer1TextMeshes()
	{
		Player1Name.text = Constants.Player1Name;
		
		Player1Rank.text = Constants.Player1Rank.ToString();
		
		Player1Gun.text = Constants.Player1GunName;
	}
	/// <summary>
	/// Same +1 rank rule as player 1; a null name becomes "Player 2".
	/// </summary>
	public void setPlayer2Data(string name,int rank,string gunname)
	{
		Constants.Player2Name = name;
		Constants.Player2Rank = rank+1;
		Constants.Player2GunName = gunname;
		
		if (Constants.Player2Name == null)
			Constants.Player2Name = "Player 2";
		

	}
	/// <summary>
	/// With an empty name list, Player2Name keeps its previous value. Rank is 0 to 49 (the integer
	/// upper bound is exclusive) and gets no +1, unlike setPlayer2Data.
	/// </summary>
	public void setBotData()
	{
		if(BotNames.Length > 0)
		{
		int botnamesRandom = UnityEngine.Random.Range(0,BotNames.Length);
		Constants.Player2Name = BotNames[botnamesRandom];
		}
		Constants.Player2Rank = UnityEngine.Random.Range (0,50);


		int gunsRandom = UnityEngine.Random.Range (0,GunNames.Length);
		if(GunNames.Length > 0)
		{
			Constants.Player2GunName = GunNames[gunsRandom];
		}
		else{
			Constants.Player2GunName = "Barrette";
		}
	}
	public void updatePlayer2TextMeshes()
	{
		Player2Name.text = Constants.Player2Name;
		
		Player2Rank.text = Constants.Player2Rank.ToString();
		
		Player2Gun.text = Constants.Player2GunName;
	}
	/// <summary>
	/// Stops the dot animation first so the loop cannot overwrite this fixed text; null gives the
	/// default searching message.
	/// </summary>
	public void setMultiplayerConnectionStatusText(String s=null)
	{
		stopMultiplayerConnectionTextCoroutine();
		if(s==null)
		{
			MultiplayerConnectionStatus.text = "Searching For Opponent...";
		}else
		{
			MultiplayerConnectionStatus.text = s;
		}
	}
	/// <summary>
	/// Stops any running copy first so only one loop runs, and starts nothing while the object is
	/// inactive in the hierarchy.
	/// </summary>
	public void startMultiplayerConnectionTextCoroutine(String msg)
	{
		stopMultiplayerConnectionTextCoroutine ();
		if (this && gameObject.activeInHierarchy)
			StartCoroutine ("PVPTitleCoroutine", msg);
	}
	public void stopMultiplayerConnectionTextCoroutine()
	{
		if (this && gameObject != null) {
			StopCoroutine ("PVPTitleCoroutine");
		}
	}
	/// <summary>
	/// Loops until stopped by name, showing msg with one, two, then three dots at one-second steps.
	/// </summary>
	IEnumerator PVPTitleCoroutine(String msg="Searching For Opponent...")
	{
		
		while(true)
		{
			
			MultiplayerConnectionStatus.text = msg + ".";
			yield return new WaitForSeconds(1);

			MultiplayerConnectionStatus.text = msg + "..";
			
			yield return new WaitForSeconds(1);
			
			MultiplayerConnectionStatus.text = msg + "...";
			
			yield return new WaitForSeconds(1);
		}
	}
	public void setObjectiveText(String s=null)
	{
		ObjectiveText.gameObject.SetActive (true);
		if(s==null)
		{
			ObjectiveText.text = "Find And Kill Your Opponent";
		}else
		{
			ObjectiveText.text = s;
		}
	}
	public void setCountDownTitleText(String s=null)
	{
		CountDownTitle.gameObject.SetActive (true);
		if(s==null)
		{
		CountDownTitle.text = "THE MATCH WILL BEGIN IN";
		}else
		{
		CountDownTitle.text = s;
		}
	}
	/// <summary>
	/// Shows the default objective again and hides and empties the countdown title.
	/// </summary>
	public void ResetCountDownTitleText()
	{
		setObjectiveText (null);
		CountDownTitle.gameObject.SetActive (false);
		CountDownTitle.text = string.Empty;
	}
	
	/// <summary>
	/// Hides the objective text while the countdown runs.
	/// </summary>
	public void startCountDownCoroutine()
	{
		ObjectiveText.gameObject.SetActive (false);
		StartCoroutine( "countdownCoroutine" );
	}
	public void stopCountDownCoroutine()
	{
		CountDownNum.gameObject.SetActive (false);
		StopCoroutine( "countdownCoroutine" );
		CountDownNum.text = string.Empty;
	}
	/// <summary>
	/// Shows 3, 2, 1 one second apart with a drum sound each, then ends with "1" still shown until
	/// stopCountDownCoroutine hides and clears it.
	/// </summary>
	IEnumerator countdownCoroutine()
	{
		CountDownNum.gameObject.SetActive (true);		
		for(int x=3; x>0; x--)
		{
			CountDownNum.text = x.ToString();
			if (SoundManager.GetInstance())
				SoundManager.GetInstance().Play(SoundManager.Sound.BassDrumEffect);
			yield return new WaitForSeconds(1);
		}
	}


}
