/*
 * Drives the main menu: button handlers slide UI panels in and out through tween components,
 * toggle sound, music and notification preferences, buy health and energy refills from the server,
 * and start a mission. Screens that can be backed out of push a MenuAct whose MenuPop delegate
 * holds the reverse animation, and PopMenuAct runs it on back. Start must run before any push or
 * pop because it creates the stack and sets the static Instance. Starting a mission checks
 * tutorial state and energy, syncs the start with the server, and loads the loading scene three
 * seconds after success.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Stays null until Start runs, so other scripts can only reach the menu after that point.
	/// </summary>
	public static MainMenu				Instance					= null;

	#region MenuActStack
	/////////Menu Act Stack////////
	Stack<MenuAct> 						_menuActStack;
	private IAPScreenManager 			IAPHandler;
	
	/// <summary>
	/// Undoes the latest screen change by running the popped entry's MenuPop delegates. An empty
	/// stack is ignored, so extra back presses do nothing. The entry pushed in Start sits at the
	/// bottom, so popping it hides the main bottom bar.
	/// </summary>
	public void PopMenuAct ()
	{
		if (_menuActStack.Count != 0) {

			MenuAct _menuAct = _menuActStack.Pop ();
			_menuAct.PopMenu ();//running Delegates.
		}
	}

	public void OnIAPGetCoins(){
		// The handler is fetched again on every press. The pop lambda reads the IAPHandler field
		// when it runs, not when it was built.
		IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
		IAPHandler.CoinsPanel.InAnimation();
		IAPHandler.CoinsButton.OutAnimation();
		IAPHandler.CashButton.OutAnimation();
		
		// Stack
		MenuAct _menuAct = new MenuAct ();
		// Reverses the three animations above: the coins panel leaves and both currency buttons
		// return.
		_menuAct.MenuPop += (() => {
			IAPHandler.CoinsPanel.OutAnimation();
			IAPHandler.CoinsButton.InAnimation();
			IAPHandler.CashButton.InAnimation();
		});
		
		PushMenuAct (_menuAct);
	}
	
	public void OnIAPGetCash(){
		// Same pattern as OnIAPGetCoins, but with the cash panel.
		IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
		IAPHandler.CashPanel.InAnimation();
		IAPHandler.CoinsButton.OutAnimation();
		IAPHandler.CashButton.OutAnimation();
		
		// Stack
		MenuAct _menuAct = new MenuAct ();
		_menuAct.MenuPop += (() => {
			IAPHandler.CashPanel.OutAnimation();
			IAPHandler.CoinsButton.InAnimation();
			IAPHandler.CashButton.InAnimation();
		});
		
		PushMenuAct (_menuAct);
	}

	/// <summary>
	/// Shows the energy panel and blocks input. The pop delegate only animates the panel out.
	/// ignoreInput is cleared elsewhere, for example by OnEnergyRefillCanceled or
	/// SelectionAnimationEnded.
	/// </summary>
	public void OnEnergyPressed ()
	{
		Energy.InAnimation ();
	
		//stack
		MenuAct _menuAct = new MenuAct ();
		_menuAct.MenuPop += (() => {
			Energy.OutAnimation ();
		});
		
		PushMenuAct (_menuAct);
		ignoreInput = true;
	}

	public void OnEpisode(int EpisodeNo){
		BG.OutAnimation();
		LevelModes.OutAnimation();
		LevelsEpisode.InAnimation();
		// The episode number is stored before the entry is pushed, and backing out leaves
		// CURRENT_EPISODE at this value.
		Constants.CURRENT_EPISODE = EpisodeNo;
		
		MenuAct _menuAct = new MenuAct ();
		_menuAct.MenuPop += (() => {
			LevelModes.InAnimation();
			LevelsEpisode.OutAnimation();
			BG.InAnimation();
		});
		
		PushMenuAct (_menuAct);
	}

	public void OnLevelUpScreen(){
		LevelUp.InAnimation();
		//stack
		MenuAct _menuAct = new MenuAct ();
		
		_menuAct.MenuPop += (() => {
			LevelUp.OutAnimation ();
		});
		
		PushMenuAct (_menuAct);
	}
	
	private void PushMenuAct (MenuAct _menuAct)
	{
		_menuActStack.Push (_menuAct);
	}

	/// <summary>
	/// Lets other scripts set or release the same input block that ItemSelected and the modal
	/// screens use.
	/// </summary>
	public void SetIgnoreInput(bool flag){
		ignoreInput = flag;
	}

	#endregion
	#region Environment

	public float 						cameraRotSpeed				= 10f;

	#endregion


	#region Menu Screen

	public Transform 					environmentCamera 			= null;

	public Animator 					anim;
	public 	AnimateTweenUsingPositionArray 				MainMenuBottomBar			= null;
	public 	AnimateTweenUsingPositionArray				StoreCategoryBottom			= null;
	public 	AnimateTweenUsingPositionArray 				BackButton					= null;
	public 	AnimateTweenUsingPositionArray 				TopBar						= null;
	public NewStoreScript 						StorePrefab					= null;
	public 	AnimateTweenUsingPositionArray 				OptionsMenu					= null;
	public	AnimateTweenUsingPositionArray				BG							= null;
	public	AnimateTweenUsingPositionArray				Main2						= null;
	public	AnimateTweenUsingPositionArray				Energy						= null;
	public 	AnimateTweenUsingPositionArray				Health						= null;
	public 	AnimateTweenUsingPositionArray				Leaderboard					= null;
	public	AnimateTweenUsingPositionArray				LevelsMain					= null;
	public	AnimateTweenUsingPositionArray				LevelsEpisode				= null;
	public	AnimateTweenUsingPositionArray				LevelsTraining				= null;
	public 	AnimateTweenUsingPositionArray 				LevelModes					= null;
	/// <summary>
	/// Indexed by SelectedEpisode 0 to 3 in the OnSerialHuntPressed handlers, so it needs at least
	/// four entries.
	/// </summary>
	public	AnimateTweenUsingPositionArray[]			LevelsSerial				= null;
	public	AnimateTweenUsingPositionArray				RateUs						= null;
	public	AnimateTweenUsingPositionArray				LevelUp						= null;
	public 	AnimateTweenUsingPositionArray 				StoreTitle					= null;
	public 	AnimateTweenUsingPositionArray 				OffersButtons				= null;
	public 	AnimateTweenUsingPositionArray 				GunsModel					= null;
	public	AnimateTweenUsingPositionArray				CategoryUpgradeSection		= null;
	public	AnimateTweenUsingPositionArray				MachineBottomBar			= null;
	public	AnimateTweenUsingPositionArray				RifleBottomBar				= null;
	public	AnimateTweenUsingPositionArray				SpecialBottomBar			= null;
	public	AnimateTweenUsingPositionArray				UpgradeSectionBottomBar		= null;
	public	AnimateTweenUsingPositionArray				UpgradeSectionUpgradePanel	= null;
	public	AnimateTweenUsingPositionArray				UpgradeSectionTimer			= null;
	public	AnimateTweenUsingPositionArray				UpgradeSectionButtons		= null;
	public	AnimateTweenUsingPositionArray				ButtonsCategorySection		= null;
	public	AnimateTweenUsingPositionArray				IAPScreen					= null;
	public	AnimateTweenUsingPositionArray				ConnectingScreen			= null;
	public	ErrorScreenHandler							errorScreen					= null;

    public TextMesh connectingScreenTxt = null;

	public TextMesh 					coinCurrency				= null;
	public TextMesh 					cashCurrency				= null;
	public TextMesh 					levelNumber					= null;
	public Transform 					levelBar					= null;
	/// <summary>
	/// Its X scale is tweened to the energy fraction in ReduceEnergyWithAnim, and its first child
	/// must carry an Animation component.
	/// </summary>
	public Transform 					EnergyBar					= null;
	public TextMesh 					levelUpScreenVal			= null;
	public TextMesh 					levelUpScreenReward			= null;
	public TextMesh 					soundLabel					= null;
	public TextMesh 					musicLabel					= null;
	public TextMesh 					notificationLabel			= null;
	public TextMesh 					energyTime					= null;
	public TextMesh 					healthTime					= null;
	/// <summary>
	/// Indexed by the current energy value minus one in MakeEnergyBarDisappear.
	/// </summary>
	public GameObject[] 				energyBars                  = null;
	public GameObject[] 				healthBars                  = null;
	public GameObject					SwapOutBtn					= null;
	public GameObject					sparks						= null;
	private bool 						isEnergyView				= false;
	private bool						isHealthView				= false;
	private bool						isLeaderboardView			= false;
	public bool							isIAPView					= false;

	public AudioSource					energyRefillSound			= null;
	public AudioSource					energyConsumedSound			= null;
	public AudioSource					levelUpSound				= null;

	public TextMesh						position					= null;
	public TextMesh						killCount					= null;

	private int							leaderboardStatus			= 1;

	public AnimateTweenUsingPositionArray tutorialFlow1;
	public AnimateTweenUsingPositionArray tutorialFlow2;
	public AnimateTweenUsingPositionArray tutorialFlow4;
	public AnimateTweenUsingPositionArray tutorialFlow5;

	#region Squad
	/////////////SQUAD/////////////
	public	AnimateTweenUsingPositionArray				SquadScreen					= null;
	public	AnimateTweenUsingPositionArray				SquadCharactersScreen		= null;
	public	AnimateTweenUsingPositionArray				SquadSelectScreen			= null;
	public	GameObject									SelectScreenHpBar			= null;
	public	GameObject									SelectScreenAccuracyBar		= null;
	public	GameObject									SelectScreenSpeedBar		= null;
	
	private LevelData data;
	#endregion
	
	#endregion

	/// <summary>
	/// Set by ItemSelected, OnEnergyPressed and ShowLevelUpScreen. Cleared by
	/// SelectionAnimationEnded, OnEnergyRefillCanceled, OnLevelUpContinuePressed and
	/// SetIgnoreInput.
	/// </summary>
	private bool										ignoreInput					= false;
	private bool 										isOnConnectingScreen		= false;

	private IEnumerator CheckAdLoad(){
		yield return null;
	}
#region Options
	/// <summary>
	/// The stored preference is read on every press and flipped. The new value is mirrored into
	/// Methods.isSoundEnabled and the label, so the three stay in step.
	/// </summary>
	public void OnSoundsPressed ()
	{
		if (PreferenceManager.getSoundStatus ()) {
			PreferenceManager.setSoundStatus (false);
			Methods.isSoundEnabled = false;
			soundLabel.text = "Sounds / Off";
		} else {
			PreferenceManager.setSoundStatus (true);
			Methods.isSoundEnabled = true;
			soundLabel.text = "Sounds / On";
		}
	}

	/// <summary>
	/// Besides the flag and label, music is stopped or started on BG's AudioSource, so BG must
	/// carry one.
	/// </summary>
	public void OnMusicPressed ()
	{
		if (PreferenceManager.getMusicStatus ()) {
			PreferenceManager.setMusicStatus (false);
			Methods.isMusicEnabled = false;
			musicLabel.text = "Music / Off";
			Methods.stopMusic (BG.GetComponent<AudioSource>());
		} else {
			PreferenceManager.setMusicStatus (true);
			Methods.isMusicEnabled = true;
			musicLabel.text = "Music / On";
			Methods.playMusic (BG.GetComponent<AudioSource>());
		}
	}

	/// <summary>
	/// Only the stored preference and the label change here.
	/// </summary>
	public void OnNotificationPressed ()
	{
		if (PreferenceManager.getNotificationStatus ()) {
			PreferenceManager.setNotificationStatus (false);
			notificationLabel.text = "Notification / Off";
		} else {
			PreferenceManager.setNotificationStatus (true);
			notificationLabel.text = "Notification / On";
		}
	}

	private void OnRemoveAdsPressed ()
	{
		InAppHandler.Purchase_AdRemoval(); 
	}
	
	public void OnFBLikePressed ()
	{
		Application.OpenURL ( "https://www.facebook.com/ExampleGameStudio");
	}

	public void OnRestorePressed ()
	{
		InAppHandler.RestorePurchases();
	}
#endregion

#region Health
	/// <summary>
	/// Not pushed on the menu stack. The panel is closed through OnHealthRefillCanceled, and
	/// ItemSelected blocks input for two seconds while it slides in.
	/// </summary>
	public void OnHealthPressed ()
	{
		ItemSelected ();
		isHealthView = true;
		Health.MoveToPostion (0, false, 0f);
	}
	
	public void OnHealthRefillPressed ()
	{
		// A refill costs 10 coins and is only offered while health is below full. For example,
		// with 25 coins and health at 0.4 the request is sent, and on success coins drop to 15.
		// With 25 coins and full health nothing happens. With under 10 coins the in-app panel
		// opens instead.
		if (Constants.getPlayerCoins () >= 10 && HealthManager.HealthPercentage < 1) {
			// Item ID 1 identifies the health refill to the server. The callback handles both
			// outcomes and hides the connecting screen in either case.
			ServerCallHandler.BuyRefill (this, 1, delegate (ServerConstants.ResponceStatusCodes code, string msg, int itemID) {
				if (code == ServerConstants.ResponceStatusCodes.Success)
				{
					HealthManager.FillHealth ();
					Constants.decrementPlayerCoins (10);
					reloadCash ();
					OnHealthRefillCanceled ();
				}
				else
				{
					// The retry re-runs the whole method, so the coin and health checks are
					// applied again before resending.
					errorScreen.ShowErrorScreen(msg, delegate {
						OnHealthRefillPressed();
					});
				}
				HideConnectingScreen ();
			});
			ShowConnectingScreen ("Refilling");
		} else if (Constants.getPlayerCoins () < 10) {
			StorePrefab.ShowInAppPanel (true);
			OnHealthRefillCanceled ();
			Constants.EventFlowString = string.Empty;
		}
	}

	public void OnHealthRefillCanceled ()
	{
		Health.MoveToPostion (1, false, 0f);
	}
#endregion

#region Energy
	public void OnEnergyRefillPressed ()
	{
		if (Constants.getPlayerCoins () >= 10 && EnergyManager.EnergyPercentage < 1) {
			// Item ID 2 identifies the energy refill. On success the coin label is refreshed from
			// Constants by reloadCash.
			ServerCallHandler.BuyRefill (this, 2, delegate (ServerConstants.ResponceStatusCodes code, string msg, int itemID) {
				if (code == ServerConstants.ResponceStatusCodes.Success)
				{
					EnergyManager.FillEnergy ();
					reloadCash ();
					OnEnergyRefillCanceled ();
					Methods.playSound (energyRefillSound);
				}
				else
				{
					errorScreen.ShowErrorScreen(msg, delegate {
						OnEnergyRefillPressed();
					});
				}
				HideConnectingScreen ();
			});
		} else if (Constants.getPlayerCoins () < 10) {
			StorePrefab.ShowInAppPanel (true);
			OnEnergyRefillCanceled ();
			Constants.EventFlowString = string.Empty;
		}
	}

	/// <summary>
	/// Releases the input block set by OnEnergyPressed. In this class position 0 brings a panel in
	/// and position 1 moves it away.
	/// </summary>
	public void OnEnergyRefillCanceled ()
	{
		ignoreInput = false;
		Energy.MoveToPostion (1, false, 0f);
	}
	#endregion

#region LevelsArea

	public void OnCampaignMode ()
	{
		// Campaign mode starts at episode 1 and swaps the mode panel for the main level panel.
		Constants.CURRENT_EPISODE = 1;
		LevelModes.MoveToPostion (1, false, 0.5f);
		LevelsMain.MoveToPostion (0, false, 0.5f);
	}

	/// <summary>
	/// CURRENT_EPISODE is 1-based while SelectedEpisode is the 0-based LevelsSerial index. Button
	/// 3, for example, gives episode 3 and index 2. Only this first handler appends to the
	/// analytics flow string.
	/// </summary>
	private void OnSerialHuntPressed1 ()
	{
		ItemSelected ();
		Constants.CURRENT_EPISODE = 1;
		SelectedEpisode = 0;
		LevelsMain.MoveToPostion (1, false, 0f);
		LevelsSerial[SelectedEpisode].MoveToPostion (0, false,0.25f);
		Constants.EventFlowString2 += ":MissionAreaStart1";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventFlowString2);
	}
	
	private void OnSerialHuntPressed2 ()
	{
		ItemSelected ();
		Constants.CURRENT_EPISODE = 2;
		SelectedEpisode = 1;
		LevelsMain.MoveToPostion (1, false, 0f);
		LevelsSerial[SelectedEpisode].MoveToPostion (0, false,0.25f);
	}
	
	private void OnSerialHuntPressed3 ()
	{
		ItemSelected ();
		Constants.CURRENT_EPISODE = 3;
		SelectedEpisode = 2;
		LevelsMain.MoveToPostion (1, false, 0f);
		LevelsSerial[SelectedEpisode].MoveToPostion (0, false,0.25f);
		
	}

	private void OnSerialHuntPressed4 ()
	{
		ItemSelected ();
		Constants.CURRENT_EPISODE = 4;
		SelectedEpisode = 3;
		LevelsMain.MoveToPostion (1, false, 0f);
		LevelsSerial[SelectedEpisode].MoveToPostion (0, false,0.25f);
		
	}

	private void OnSpecialHuntPressed ()
	{
		
	}

#endregion
	#region LevelUp

	/// <summary>
	/// Grants the single gold shown as the reward by ShowLevelUpScreen, refills energy, refreshes
	/// the labels, and releases the input block before hiding the screen.
	/// </summary>
	public void OnLevelUpContinuePressed ()
	{
		ignoreInput = false;
		ServerPreference.AddGold (1);
		reloadCash ();
		EnergyManager.FillEnergy ();
		LevelUp.MoveToPostion (1, false, 0f);
	}
	
	private void ShowLevelUpScreen (int level)
	{
		// Input stays blocked until OnLevelUpContinuePressed clears it.
		ignoreInput = true;
		levelUpScreenVal.text       = level.ToString();
		levelUpScreenReward.text    = "1";
		coinCurrency.text           = string.Empty + Constants.getPlayerCoins();
		LevelUp.MoveToPostion(0, false, 0f);
		Methods.playSound (levelUpSound);
	}

	
	#endregion

	/// <summary>
	/// The base entry pushed here lets the first back press hide the main bottom bar. Instance is
	/// published last, after the stack exists.
	/// </summary>
	void Start ()
	{
		_menuActStack = new Stack<MenuAct> ();
		TopBar.InAnimation ();
		MainMenuBottomBar.InAnimation ();
		MenuAct _menuAct = new MenuAct ();
		_menuAct.MenuPop += (() => {
			MainMenuBottomBar.OutAnimation ();	
		});
		PushMenuAct (_menuAct);
		Instance = this;
	}

	public void OnSquadButton ()
	{
		MenuAct _menuAct = new MenuAct ();
		SquadScreen.InAnimation ();
		
		// The pop delegate is the screen's own OutAnimation method, not a lambda.
		_menuAct.MenuPop += SquadScreen.OutAnimation;

		PushMenuAct (_menuAct);
	}
	public	void	OnSquadCharacterCancel		()
	{
		
	}
	public	void	ForceHireSquad				()
	{
		
	}
	int index;
	bool squadPurchaseDone;
	public TextMesh									squadMemberName				= null;
	public TextMesh									Speciality					= null;
	public TextMesh									BIO							= null;
	public TextMesh									SquadPriceText				= null;
	public GameObject								squadBuy					= null;
	public GameObject								squadSelect					= null;
	public GameObject								BuyGoldIcon					= null;
	public GameObject								BuyCashIcon					= null;
	public void onBuyButton()
	{
		// Dispatches on the squad index 0 to 3. Any other value does nothing.
		if(index	==	0)
		{
			onSquadSelect1();
		}
		else if(index	==	1)
		{
			onSquadSelect2();
		}
		else if(index	==	2)
		{
			onSquadSelect3();
		}
		else if(index	==	3)
		{
			onSquadSelect4();
		}
	}
	
	public void		onSquadCharacter1()
	{
		
	}
	public void		onSquadSelect1()
	{
		
	}
	
	public void		onSquadCharacter2()
	{
		
	}


	public void		onSquadSelect2()
	{
		
	}
	public void		onSquadCharacter3()
	{
		
	}
	
	public void		onSquadSelect3()
	{
		
	}
	
	public void		onSquadCharacter4()
	{
		
	}
	
	public void		onSquadSelect4()
	{
		
	}
	bool isShowingConnectingForLeaderboard;
	
	public void	setBuySelectButton(int i){
		// The select button shows if squad i is owned and the buy button shows otherwise. In both
		// cases the cash icon is shown and the gold icon hidden.
		if (PreferenceManager.getSquad (i) == true) {
			squadSelect.SetActive(true);
			squadBuy.SetActive(false);
		} 
		else
		{
			squadSelect.SetActive(false);
			squadBuy.SetActive(true);
		}
		BuyGoldIcon.SetActive(false);
		BuyCashIcon.SetActive(true);
	
	}
	public void moveGameModesScreenAway()
	{		
		LevelModes.MoveToPostion (1, false, 2f);		
	}

	private void										LoadLeaderboard						()
	{
		
	}
	/// <summary>
	/// Debounces taps by blocking input for two seconds. CancelInvoke first means each call
	/// restarts the window, so calls at 0 s and 1.5 s release input at 3.5 s.
	/// </summary>
	public void ItemSelected()
	{
		ignoreInput = true;
		CancelInvoke ("SelectionAnimationEnded");
		Invoke ("SelectionAnimationEnded", 2);
	}

	private void SelectionAnimationEnded()
	{
		ignoreInput = false;
	}


	/// <summary>
	/// Base text that LoadingAnim follows with one to three dots.
	/// </summary>
	private string messageToShowOnConnectionScreen = "Connecting";
	/// <summary>
	/// Cycles one, two and three dots at one-second steps. If the text mesh is missing it yields a
	/// single frame instead, so the endless loop still hands control back every pass.
	/// </summary>
	IEnumerator LoadingAnim(){
		while (true) {
            if(connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + ".";
                yield return new WaitForSeconds(1.0f);
            }
            else
            {
                yield return null;
            }

            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + "..";
                yield return new WaitForSeconds(1.0f);
            }
            else
            {
                yield return null;                
            }

            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + "...";
                yield return new WaitForSeconds(1.0f);
            }
            else
            {
                yield return null;
            } 
		}
	}

	public void ShowConnectingScreen (string mesage)
	{
	}

	public void HideConnectingScreen ()
	{
	}

	private void OnEnable() {
		// Subscriptions to the static in-app events are paired with removals in OnDisable. Without
		// that, handlers would pile up on each re-enable and keep targeting a disabled menu.
		InAppHandler.AdStatusRecieved += AdStatus;
		InAppHandler.CashPurchased += updateCash;
		StartCoroutine(CheckAdLoad());
	}
	
	private void OnDisable() {
		InAppHandler.AdStatusRecieved -= AdStatus;
		InAppHandler.CashPurchased -= updateCash;
	}

	private void hideTapdaqAd(){
	}

	private void showTapdaqAd(){
	}
	bool loadingEnergy;
	void Update ()
	{
	}

	public void reloadCash	()
	{
		// Concatenating with string.Empty turns the numbers into label text. Both values are read
		// fresh from Constants.
		coinCurrency.text = string.Empty + Constants.getPlayerCoins();
		cashCurrency.text = string.Empty + Constants.getPlayerCash();
	}


	void AdStatus (bool status)
	{
		print("Ad Status = "+status);
		// A true status means ads are removed, so the flag is stored and the banner hidden. False
		// changes nothing.
		if (status){
			PreferenceManager.AdsRemoved=true;
			AdManager.hideAdmob ();
		}
	}

	void updateCash (int c)
	{
		// The amount is only printed. The labels are re-read from Constants.
		print("Coins bought"+c);
		reloadCash();
	}

	public	void	OnStoreButtonPressed ()
	{
		ItemSelected();
		// Marks the store as entered from the menu and switches the current scene to the store.
		// The menu panels then move away at once while the store parts come in with delays of 0.5,
		// 0.6 and 0.7.
		Constants.StoreFromMenu = true;
		(SwapOutBtn.GetComponent("ScaleAnimation") as ScaleAnimation).enabled = false;
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		Main2.MoveToPostion (1, false, 0f);
		GunsModel.MoveToPostion (1, false, 0f);
		CategoryUpgradeSection.MoveToPostion (1, false, 0f);
		StoreCategoryBottom.MoveToPostion (0, false, 0.5f);
		StoreTitle.MoveToPostion (0, false, 0.6f);
		OffersButtons.MoveToPostion (0, false, 0.7f);
		
		Constants.EventFlowString = "Gunshop";
		Constants.ReportEventFlowString();
		Constants.EventFlowString2 += ":Gunshop";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventFlowString2);
		
		// During the tutorial the first hint slides out and the second is activated before it is
		// moved in.
		if(Constants.isComingFromTutorial == true)
		{
			
			tutorialFlow1.MoveToPostion (1, true, 0.5f);
			tutorialFlow2.gameObject.SetActive(true);
			tutorialFlow2.MoveToPostion (0, false, 0.9f);
			
		}

	}

	public void OnPlayNew()
	{
		// Replaces the top stack entry instead of stacking on it: the popped entry's reverse runs
		// first. The new entry's pop brings the main bottom bar back, so one back press returns to
		// the main screen.
		PopMenuAct ();
		MenuAct _menuAct = new MenuAct ();
		MainMenuBottomBar.OutAnimation();
		BackButton.InAnimation();
		LevelModes.InAnimation();
		_menuAct.MenuPop += (() =>
        {
			LevelModes.OutAnimation();
			BackButton.OutAnimation();
			MainMenuBottomBar.InAnimation();
        });
		PushMenuAct (_menuAct);
	}

	public	void	OnPlayButtonPressed		()
	{
		ItemSelected();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Play", "MainMenu");

        #region Change
		// Application.LoadLevel does not end this method, so the checks below still run in the
		// same call.
		if(PreferenceManager.getGameTutorialShowin() == false)
		{
			Application.LoadLevel("LoadingScene");
		}
		// Players who have finished neither the menu nor the gameplay tutorial go straight to
		// level 0 through the loading scene, and the method returns.
		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial() == false &&
		    Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() == false)
		{
			Constants.EventTutorialString	+=	":TapPlay";
			Constants.LogGAEvent(Constants.EventTutorialString);
			

			Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
			SwitchScreenScript.Target = "Level0";
			GameObject.FindObjectOfType<Sniper3DLevelManager>().LevelSelected(0);
			Application.LoadLevel("LoadingScene");
			return;
		}
        #endregion
		
		// Everyone else sees the mission screen: the level list skips locked entries and scrolls
		// to the current level before the panels swap.
		Constants.LevelSwitchFromMenu = true;
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":MissionScreen", ":Play");
        
		Sniper3DLevelManager sniper3DLevelManager = GameObject.FindObjectOfType<Sniper3DLevelManager>();
        sniper3DLevelManager.AvoidLockedLevelShow();
        sniper3DLevelManager.ScrollToCurrent();

        MainMenuBottomBar.MoveToPostion (1, false, 0f);
		BackButton.MoveToPostion(0, false, 1f);
		LevelModes.MoveToPostion (0, false, 0.5f);
		(SwapOutBtn.GetComponent("ScaleAnimation") as ScaleAnimation).enabled = false;
		// Marking the menu tutorial as seen here lets later presses skip the tutorial path above.
		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial() == false)
		{
			GameObject.FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
			Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
			
		}
		// loadingEnergy turns true once a scene load is scheduled, and GA_HasStarted stays true
		// while the server call is pending. Either one makes a repeat press return early.
		if (loadingEnergy == true) 
		{
			return;
		}
		if(GA_HasStarted == false)
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
		}
		else
		{
			return;
		}
		
		if(Constants.isComingFromTutorial == true)
		{
			Constants.isComingFromTutorial = false;
			PreferenceManager.setGameTutorialShown();
		}
		
		// Playing needs one unit of energy. Without it the energy panel opens through the
		// MainMenuManager singleton.
		if(EnergyManager.HasEnoughEnergyToPlay(1))
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun"+PreferenceManager.getSelectedGun());
			GA_HasStarted	=	true;
			LoadGameAfterAllChecks ();
		}
		else
		{
			MainMenuManager.Instance.OnEnergyPressed ();
		}
		
		// For non-survival levels the gun shop redirect runs and clears its flag. For survival the
		// flag is left set.
		if(Constants.GotoGunshop == true)
		{
			if(Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString())){
							
			} else {
				GameObject.FindObjectOfType<NewStoreScript>().ToGunShop();;
				Constants.GotoGunshop = false;
				return;
			}
		}
		return;
		
		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial() == false)
        {
			GameObject.FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
			Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
        }
		if (loadingEnergy == true) 
		{
			return;
		}
		if(GA_HasStarted == false)
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
		}
		else
		{
			return;
		}
		
		if(Constants.isComingFromTutorial == true)
		{
			Constants.isComingFromTutorial = false;
			PreferenceManager.setGameTutorialShown();
			PlayServicesManager.UnlockAchievement ("YOUR_ACHIEVEMENT_ID");
		}
		
		if(EnergyManager.HasEnoughEnergyToPlay(1))
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun"+PreferenceManager.getSelectedGun());
			GA_HasStarted	=	true;
			LoadGameAfterAllChecks ();
		}
		else
		{
			MainMenuManager.Instance.OnEnergyPressed ();
		}
		
		if(Constants.GotoGunshop == true)
		{
			GameObject.FindObjectOfType<NewStoreScript>().ToGunShop();;
			Constants.GotoGunshop = false;
			return;
			
		}
		
		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial() == false)
        {
			GameObject.FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
			Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
        }
		if (loadingEnergy == true) 
		{
			return;
		}
		if(GA_HasStarted == false)
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
		}
		else
		{
			return;
		}
		
		if(Constants.isComingFromTutorial == true)
		{
			Constants.isComingFromTutorial = false;
			PreferenceManager.setGameTutorialShown();
			PlayServicesManager.UnlockAchievement ("YOUR_ACHIEVEMENT_ID");
		}
		
		if(EnergyManager.HasEnoughEnergyToPlay(1))
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun"+PreferenceManager.getSelectedGun());
			GA_HasStarted	=	true;
			LoadGameAfterAllChecks ();
		}
		else
		{
			MainMenuManager.Instance.OnEnergyPressed ();
		}
		
	}

	/// <summary>
	/// Sends the current energy, health and selected level to the server. Success schedules the
	/// gameplay load, NotEnoughEnergy opens the energy panel, and any other code shows an error
	/// whose retry resends this same call.
	/// </summary>
	void LoadGameAfterAllChecks()
	{
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallSent", ":Play");
		ServerCallHandler.SyncMissionStart (this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, 1, Constants.Selected_Level, delegate(ServerConstants.ResponceStatusCodes code, string message) {
			switch (code)
			{
			case ServerConstants.ResponceStatusCodes.Success:
				AllChecksSuccessfullLoadGameplay ();
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallReceiveSuccess", ":Play");
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingEnd", ":Play");
				break;
			
			case ServerConstants.ResponceStatusCodes.NotEnoughEnergy:
				MainMenuManager.Instance.OnEnergyPressed ();
				break;
			
			default:
				errorScreen.ShowErrorScreen (message, delegate {
					LoadGameAfterAllChecks ();
				});
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallReceiveFail", ":Play");
				break;
			}
			// Every outcome clears the pending flag and hides the connecting screen, which lets
			// Play be pressed again.
			GA_HasStarted	=	false;
			HideConnectingScreen ();
		});
	}

	/// <summary>
	/// Energy is spent locally once the server accepts. loadGameplayScene is scheduled three
	/// seconds out, and loadingEnergy blocks further play presses during that wait.
	/// </summary>
	void AllChecksSuccessfullLoadGameplay ()
	{
		Methods.playSound (energyConsumedSound);
		EnergyManager.UseEnergy ();
		loadingEnergy = false;
		ReduceEnergyWithAnim ();
		Invoke ("loadGameplayScene", 3.0f);
		loadingEnergy	=	true;
	}
	
	void ReduceEnergyWithAnim ()
	{
		// The bar's X scale becomes the new energy fraction over 0.5 s. Y squashes to half and
		// back in two 0.25 s steps.
		LeanTween.scaleX (EnergyBar.gameObject, EnergyManager.EnergyPercentage, 0.5f);
		
		LeanTween.scaleY (EnergyBar.gameObject, 0.5f, 0.25f).setOnComplete (delegate {
			LeanTween.scaleY (EnergyBar.gameObject, 1f, 0.25f);
		});
		EnergyBar.transform.GetChild (0).GetComponent <Animation>().Play ();
		
	}
	
	void MakeEnergyBarDisappear ()
	{
		// The bar for the current energy value shrinks, so energy 3 targets index 2. The value
		// must be between 1 and the array length.
		iTween.ScaleTo (energyBars[(int)EnergyManager.EnergyValue -1], new Vector3(0f, 0f, 1f), 1f);
	}

	private string 					LevelsType;
	/// <summary>
	/// The scene name is the level type plus the zero-based level, so type "Level" with level 5
	/// gives "Level4". Survival skips this. Boss and Endless level types then override the name
	/// with fixed scenes. The target is set before the loading scene loads.
	/// </summary>
	void loadGameplayScene ()
	{			
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + Constants.Selected_Level);
		LevelsType = Constants.LevelType;

		if(LevelsType != Sniper3DLevelWindow.LevelType.Survival.ToString())
		{
			SwitchScreenScript.Target = LevelsType+(Constants.Selected_Level -1);
		}
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
			SwitchScreenScript.Target = Constants.SceneName.BossGameplay;
		else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
			SwitchScreenScript.Target = Constants.SceneName.Gameplay;

		Constants.Bullet_Fired = 0;
		Application.LoadLevel("LoadingScene");
	}

	private void OnOptionsPressed ()
	{
		ItemSelected();
		MainMenuBottomBar.MoveToPostion (1, false, 0f);
		BackButton.MoveToPostion(0, false, 1f);
		OptionsMenu.MoveToPostion (0, false, 0.5f);
		// The environment camera is switched off in the callback after BG finishes moving in.
		BG.MoveToPostion (0, false, 0.25f, () => {
			environmentCamera.gameObject.SetActive (false);});
	}

	/// <summary>
	/// Opens the in-app screen through OnAdCoinsPressed, so that screen gets its own back entry,
	/// then logs the step.
	/// </summary>
	public void OnOffersPressed ()
	{
		ItemSelected();
		OnAdCoinsPressed();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Offers", ":Play");
	}
	
	public void OnAdCoinsPressed ()
	{
		IAPScreen.InAnimation();
		
		MenuAct _menuAct = new MenuAct ();
		_menuAct.MenuPop += (() => {
			IAPScreen.OutAnimation();
		});
		
		PushMenuAct (_menuAct);
	}
	
	public void OnCash()
	{
		// Both direct-purchase shortcuts forward to the IAPScreenManager found in the scene.
		GameObject.FindObjectOfType<IAPScreenManager>().onDirectCash();
	}
	
	public void OnCoins()
	{
		GameObject.FindObjectOfType<IAPScreenManager>().onDirectCoins();
	}

	private void OnStarterPressed ()
	{
		
	}

	public void OnBackButtonPressed ()
	{
		PopMenuAct ();
	}

	public GameObject							SigIn_Btn					= null;
	public GameObject 							LevelSelectScreen			= null;
	public int									numberOfLevelsInEpisode1	= 10;
	/// <summary>
	/// True only while a mission-start server call is pending. Set before LoadGameAfterAllChecks
	/// and cleared in its callback.
	/// </summary>
	private bool								GA_HasStarted				= false;
	/// <summary>
	/// 0-based index into LevelsSerial, kept one below CURRENT_EPISODE.
	/// </summary>
	private int									SelectedEpisode				= 0;
	/// <summary>
	/// Runs the same start checks as OnPlayButtonPressed without its screen changes or gun shop
	/// redirect. It also unlocks an achievement when coming from the tutorial.
	/// </summary>
	public void OnPlayButtonPressedNew()
	{
		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial() == false)
		{
			GameObject.FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
			Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
		}
		if (loadingEnergy == true) 
		{
			return;
		}
		if(GA_HasStarted == false)
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
		}
		else
		{
			return;
		}
		
		if(Constants.isComingFromTutorial == true)
		{
			Constants.isComingFromTutorial = false;
			PreferenceManager.setGameTutorialShown();
			PlayServicesManager.UnlockAchievement ("YOUR_ACHIEVEMENT_ID");
		}
		
		if(EnergyManager.HasEnoughEnergyToPlay(1))
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun"+PreferenceManager.getSelectedGun());
			GA_HasStarted	=	true;
			LoadGameAfterAllChecks ();
		}
		else
		{
			MainMenuManager.Instance.OnEnergyPressed ();
		}
	}
}
