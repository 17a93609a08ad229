/*
 * Drives the main menu's navigation by tweening panels in and out and recording how to undo each
 * change. Each screen-opening handler animates its panels and then pushes a MenuAct whose MenuPop
 * delegate reverses those animations. PopMenuAct and the back button pop the newest act and run
 * it, which works as a back-stack. Most handlers are gated by canClick, which they clear on entry
 * and SetCanClick restores after ClickWait seconds, so further taps within that second are
 * dropped. Awake publishes the static Instance, which MainMenuBG reads in its Start to inject
 * panels, and Start schedules InitiateMainMenu one second later when the switch target is "Menu".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {
	//animate tweens using position objects
	public GameObject waitingBG;
	public AnimateTweenUsingPositionArray MainMenuBottomBar;
	public AnimateTweenUsingPositionArray LevelScreenBottomBar;
	public AnimateTweenUsingPositionArray GameModes;
	public AnimateTweenUsingPositionArray UpgardeGuns;
	public AnimateTweenUsingPositionArray PvP;
	public NewStoreScript StoreMenu;
	public AnimateTweenUsingPositionArray BackButton;
	public AnimateTweenUsingPositionArray TopBar;
	public AnimateTweenUsingPositionArray BG;
	public AnimateTweenUsingPositionArray Energy;
	public AnimateTweenUsingPositionArray LevelsEpisode;
	public AnimateTweenUsingPositionArray LevelModes;
	public AnimateTweenUsingPositionArray RateUs;
	public AnimateTweenUsingPositionArray LevelUp;
	public AnimateTweenUsingPositionArray IAPScreen;
	public AnimateTweenUsingPositionArray CongratsPanel;
	public AnimateTweenUsingPositionArray rewardedAdButton;
	public AnimateTweenUsingPositionArray UpgradeMenu;
	public AnimateTweenUsingPositionArray upgradeBG;
	public GameObject MenuBG;
	public AnimateTweenUsingPositionArray PvPLvlPanel;
	private bool isEnergyView, isHealthView, isLeaderboardView;
	public bool isIAPView;
    /// <summary>
    /// Undo stack: each entry's MenuPop reverses the screen change that pushed it. It is created in
    /// Start, so handlers that push or pop must run after Start.
    /// </summary>
    private Stack<MenuAct> _menuActStack;

    /// <summary>
    /// Assigned in Awake, so scripts that read it in their own Start find it set; if several
    /// instances awake, the last one wins.
    /// </summary>
    public static MainMenuManager Instance;

	/// <summary>
	/// Seconds SetCanClick waits before it reopens the click gate.
	/// </summary>
	private float ClickWait = 1.0f;
	/// <summary>
	/// Click gate: most handlers clear it and start SetCanClick; OnBackButtonPressed reads it
	/// without clearing it.
	/// </summary>
	private bool canClick = true;
	public TextMesh position;
	public TextMesh killCount;
	private int leaderboardStatus;
	private LevelData data;
	private bool isShowingConnectingForLeaderboard;
	private bool loadingEnergy;
	private bool GA_HasStarted;
	private string LevelsType;
	private int SelectedEpisode;
	public void SetIgnoreInput(bool flag)
	{
		ignoreInput = flag;
	}
	// Use this for initialization
	void Awake () {
		// Set here rather than in Start so other components' Start methods can already use
		// Instance.
		Instance = this;
	}
	void Start () {

        Constants.resetMultiplayerStats();
        // Must exist before the delayed InitiateMainMenu pushes or pops acts.
        _menuActStack = new Stack<MenuAct>();
		// The one-second Invoke delays building the menu; scenes with any other target skip it
		// here and can call LoadMenuItems later.
		if(SwitchScreenScript.Target == "Menu")
			Invoke("InitiateMainMenu", 1.0f);

		canClick = true;
		enableProps();

	}
	IEnumerator CheckAdLoad()
	{
		yield return new WaitForSeconds(1);

	}
	void enableProps()
	{
        // Does nothing when the scene has no EnvironmentManager; the lookup runs twice.
        if (FindObjectOfType<EnvironmentManager>())
		    FindObjectOfType<EnvironmentManager>().EnableProps();
	}
	/// <summary>
	/// Repeats Start's target check and delayed InitiateMainMenu, so the menu can be built after
	/// the switch target changes.
	/// </summary>
	public void LoadMenuItems()
	{
		if(SwitchScreenScript.Target == "Menu")
			Invoke("InitiateMainMenu", 1.0f);
	}
	void OnEnable()
	{
		// Subscribes AdStatus again each time this component is enabled.
		InAppHandler.AdStatusRecieved += AdStatus;
	}
	void AdStatus(bool status)
	{
		print("Ad Status = " + status);
		// A true status records ads as removed and hides the AdMob banner; false changes nothing.
		if (status)
		{
			PreferenceManager.AdsRemoved = true;
			AdManager.hideAdmob();
		}
	}
	bool ignoreInput;
	bool isOnConnectingScreen;

	public void InitiateMainMenu()
	{

		if (SoundManager.GetInstance())
			SoundManager.GetInstance().Play(SoundManager.Sound.MENU_BG);
		Constants.Bullet_Fired = 0;
		Constants.IsLevelSelected = false;

		// Returning from gameplay: latest level 31 or above selects episode 2, 30 or below episode
		// 1, and the level selection opens directly.
		if (Constants.isComingFromGameplay) {
			if(PreferenceManager.getLatestLevel() > 30)
				Constants.CURRENT_EPISODE = 2;
			else
				Constants.CURRENT_EPISODE = 1;

			// OnPlayNew pops the top act and pushes its own. With exactly one act on the stack, no
			// level-up panel is scheduled; otherwise the back button is shown and callLevelUppanel
			// runs three seconds later.
			if(_menuActStack.Count == 1)
			{
				MainMenuBottomBar.OutAnimation ();
				OnPlayNew();
				TopBar.InAnimation();
			}
			else
			{
			OnPlayNew();
			TopBar.InAnimation ();
			BackButton.InAnimation ();
			MainMenuBottomBar.OutAnimation ();
			Invoke("callLevelUppanel", 3.0f);
			}
			// Cleared so the next menu entry takes the normal branch.
			Constants.isComingFromGameplay = false;
			Constants.isComingFromLevels = false;
		} else {
			TopBar.InAnimation ();
			MainMenuBottomBar.InAnimation ();
			rewardedAdButton.InAnimation ();
			// Fresh entry: this act only hides the bottom bar, so OnPlayNew's PopMenuAct removes
			// it before opening the level screen.
			MenuAct _menuAct = new MenuAct();
			_menuAct.MenuPop += delegate() {
				MainMenuBottomBar.OutAnimation();
			};

			PushMenuAct(_menuAct);
		}

	}
	/// <summary>
	/// Called only by name through Invoke, so renaming it breaks the string-based call.
	/// </summary>
	private void callLevelUppanel()
	{
		LevelUp.GetComponent<LevelUpScript>().GetLevelUpPanel();
	}
	private IAPScreenManager IAPHandler;
	private void PushMenuAct( MenuAct _menuAct )
	{
		_menuActStack.Push(_menuAct);
	}
	
	public void PopMenuAct()
	{
		// An empty stack is a no-op; otherwise the newest act is removed and its MenuPop runs,
		// which is how every screen here reverses.
		if(_menuActStack.Count == 0) return;
		MenuAct _menuAct = _menuActStack.Pop();
		_menuAct.PopMenu();
	}
	/// <summary>
	/// Not gated by canClick; popping brings the top bar back and hides the rate panel.
	/// </summary>
	public void onRateUs()
	{
		RateUs.InAnimation ();
		TopBar.OutAnimation ();
		MenuAct _menuAct = new MenuAct ();
		_menuAct.MenuPop += delegate() {
			TopBar.InAnimation();
			RateUs.OutAnimation();
		};
		PushMenuAct( _menuAct );
	}
	/// <summary>
	/// Shows the coins panel, hides the cash panel and both tab buttons; IAPHandler is fetched
	/// again on every call.
	/// </summary>
	public void OnIAPGetCoins()
	{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			IAPHandler = IAPScreen.GetComponent<IAPScreenManager> ();
			IAPHandler.CoinsPanel.InAnimation ();
			IAPHandler.CashPanel.OutAnimation ();
			
			IAPHandler.CoinsButton.OutAnimation ();
			IAPHandler.CashButton.OutAnimation ();
		}
	}
	/// <summary>
	/// Mirror of OnIAPGetCoins with the cash panel shown and the coins panel hidden.
	/// </summary>
	public void OnIAPGetCash()
	{		
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			IAPHandler = IAPScreen.GetComponent<IAPScreenManager> ();
			IAPHandler.CashPanel.InAnimation ();
			IAPHandler.CoinsPanel.OutAnimation ();
			IAPHandler.CoinsButton.OutAnimation ();
			IAPHandler.CashButton.OutAnimation ();
		
		}
	}
  
	public void hideTapdaqAd()
	{
		SingeltonBase<NORRELIATapdaqHandler>.Instance.CloseMenuAd();
    }
	void showTapdaqAd()
	{
	}
	/// <summary>
	/// Opens the energy panel, closes the menu ad and sets ignoreInput; popping only hides the
	/// energy panel.
	/// </summary>
	public void OnEnergyPressed()
	{
		if (canClick) {
			canClick = false;
			{
				StartCoroutine(SetCanClick());
                // Below full energy (a percentage under 1.0) the refill tutorial is triggered
                // first.
                if (EnergyManager.EnergyPercentage < 1.0f)
                {
                    FindObjectOfType<EnergyRefillTutorial>().triggerTutorial();
                }
				if (FindObjectOfType<GetMoreEnergyScript>()) {
					FindObjectOfType<GetMoreEnergyScript>().SetEnergyText ();
				}
				hideTapdaqAd();
				Energy.InAnimation ();
				MenuAct _menuAct = new MenuAct();
				_menuAct.MenuPop += delegate() {
					Energy.OutAnimation();
				};
				PushMenuAct( _menuAct );
			}
			ignoreInput = true;
		}
	}
	public void OnEpisode(int EpisodeNo)
	{
		// Taps are accepted even during the cooldown while the store tutorial's buy-gun step is
		// not yet recorded.
		if (canClick ||  !Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			canClick = false;
			StartCoroutine (SetCanClick ());
			hideTapdaqAd ();
			LevelModes.OutAnimation (); 
			LevelsEpisode.InAnimation (); 
			LevelScreenBottomBar.InAnimation ();
			Constants.CURRENT_EPISODE = EpisodeNo; 
			MenuAct _menuAct = new MenuAct();
			_menuAct.MenuPop += delegate() {
				LevelModes.InAnimation ();
				LevelsEpisode.OutAnimation ();
				LevelScreenBottomBar.OutAnimation ();
			};
			PushMenuAct( _menuAct);
		}
	}
	/// <summary>
	/// Starts SetCanClick without clearing canClick, so it only makes sure the gate is open again
	/// after ClickWait.
	/// </summary>
	public void OnLevelUpScreen(){		
		StartCoroutine(SetCanClick());
		LevelUp.InAnimation ();
		MenuAct _menuAct = new MenuAct();
		_menuAct.MenuPop += delegate() {
			LevelUp.OutAnimation();
		};
		PushMenuAct( _menuAct); 
	}
	public void moveGameModesScreenAway()
	{
		// Sends LevelModes to index 1, the slot the pop delegates use to hide it, with 2.0 as the
		// third argument instead of the 0.5 used elsewhere.
		LevelModes.MoveToPostion(1,false,2.0f);
	}
	/// <summary>
	/// Ungated; popping hides the mission buttons and sends LevelModes to index 1 at the same
	/// speed.
	/// </summary>
	public void OnMissionsScreen()
	{
		const float TweenSpeed = 0.5f;
		LevelModes.InAnimation();
		LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.MoveToPostion(0, false, TweenSpeed);
		MenuAct _menuAct = new MenuAct();
		_menuAct.MenuPop += delegate() {
			LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.OutAnimation();
			LevelModes.MoveToPostion(1, false, TweenSpeed);
		};
		PushMenuAct( _menuAct);
	}
	/// <summary>
	/// Closes the upgrade screen and reopens missions directly without popping, so the act pushed
	/// when the upgrade screen opened stays on the stack.
	/// </summary>
	public void OnMissionsScreenFromUpgrade()
	{
		MenuBG.SetActive(true);
		UpgradeMenu.OutAnimation ();
		UpgardeGuns.OutAnimation ();
		upgradeBG.OutAnimation ();
		LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.InAnimation ();
		LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().InAnimation ();
		LevelModes.MoveToPostion(0, false, 0.5f);
	}
	/// <summary>
	/// Hides missions instantly (speed 0), shows the four store sections and selects the
	/// machine-gun category before pushing the act. Analytics: EventFlowString becomes "Gunshop"
	/// and ":Gunshop" is appended to the running EventFlowString2 path.
	/// </summary>
	public void OnStoreButtonPressed()
	{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			Constants.StoreFromMenu = true;
			LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.OutAnimation();
			LevelModes.MoveToPostion(1, false, 0.0f);
			StoreMenu.CategoryScreenUpgrdaesection.InAnimation (); 
			StoreMenu.GunsModel.InAnimation ();
			StoreMenu.ButtonsCategorySection.InAnimation ();
			StoreMenu.MachineBottomBar.InAnimation (); 
			MenuAct _menuAct = new MenuAct();
			_menuAct.MenuPop += delegate() {
				LevelModes.InAnimation();
				LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.MoveToPostion(0, false, 0.5f);
				StoreMenu.MachineBottomBar.OutAnimation(); 
				StoreMenu.ButtonsCategorySection.OutAnimation (); 
				StoreMenu.GunsModel.OutAnimation ();
				StoreMenu.CategoryScreenUpgrdaesection.OutAnimation (); 
			};

			StoreMenu.GetComponent<NewStoreScript> ().OnMachineGun();
			PushMenuAct( _menuAct );
			Constants.EventFlowString = "Gunshop";
			Constants.ReportEventFlowString();
			Constants.EventFlowString2+= ":Gunshop";
			GAManager.Instance.LogDesignEvent(Constants.EventFlowString2);
		}
	}
	/// <summary>
	/// Hides missions and the store sections and shows the upgrade screen; popping restores the
	/// store sections, not the missions screen.
	/// </summary>
	public void OnUpgradesButtonPressed()
	{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.OutAnimation();
			LevelModes.MoveToPostion(1, false, 0.5f);
			StoreMenu.MachineBottomBar.OutAnimation(); 
			StoreMenu.ButtonsCategorySection.OutAnimation (); 
			StoreMenu.GunsModel.OutAnimation ();
			StoreMenu.CategoryScreenUpgrdaesection.OutAnimation (); 
			// MenuBG stays off while the upgrade screen is up; the pop delegate turns it back on.
			MenuBG.SetActive( false);
			UpgradeMenu.InAnimation ();
			UpgardeGuns.InAnimation ();
			upgradeBG.InAnimation ();
			MenuAct _menuAct = new MenuAct();
			_menuAct.MenuPop += delegate() {
				StoreMenu.CategoryScreenUpgrdaesection.InAnimation (); 
				StoreMenu.GunsModel.InAnimation ();
				StoreMenu.ButtonsCategorySection.InAnimation (); 
				StoreMenu.MachineBottomBar.InAnimation (); 
				MenuBG.SetActive(true);
				UpgradeMenu.OutAnimation ();
				UpgardeGuns.OutAnimation ();
				upgradeBG.OutAnimation ();
			};
			PushMenuAct( _menuAct );
			Constants.EventFlowString = "GunUpgrade";
			Constants.ReportEventFlowString();
			Constants.EventFlowString2+= ":GunUpgrade";
			GAManager.Instance.LogDesignEvent(Constants.EventFlowString2);
		}
	}

	/// <summary>
	/// Swaps the game-modes panel for the missions and levels panels and shows the back button;
	/// popping swaps them back.
	/// </summary>
	public void OnCampaignPressed()
	{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			MenuAct _menuAct = new MenuAct();
			LevelModes.InAnimation (); 
			GameModes.OutAnimation (); 
			LevelModes.StopAllCoroutines ();
			BackButton.InAnimation ();
			
			LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.MoveToPostion(0, false, 0.5f);
			LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0.5f);
			_menuAct.MenuPop += delegate() {
				LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.OutAnimation();
				LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
				GameModes.InAnimation (); 
				BackButton.OutAnimation (); 
				LevelModes.MoveToPostion(1, false, 0.5f);
			};
			PushMenuAct( _menuAct	);
		}
	}
	/// <summary>
	/// Sets multiplayer mode and shows the PvP panel. Popping disconnects from Photon, stops the
	/// bot timer, clears multiplayer mode, resets the level type to Missions, reopens normal
	/// missions and logs a cancel event.
	/// </summary>
	public void OnPVPPressed()
	{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			MenuAct _menuAct = new MenuAct();
			PvP.InAnimation ();
			BackButton.InAnimation ();
			LevelModes.OutAnimation();

			Constants.isMultiplayerMode = true;
			_menuAct.MenuPop += delegate() {
				FindObjectOfType<MultiplayerManager>().DisconnectFromPhoton();
				FindObjectOfType<MultiplayerManager>().stopBotTime();
				Constants.isMultiplayerMode = false;
				LevelInfoManager.Instance.SelectedLevelType = LevelInfoManager.LevelType.Missions;
				LevelModes.InAnimation();
				FindObjectOfType<LevelWindowManager>().onNormalMissionsClicked();
				PvP.OutAnimation();
				
				GAManager.Instance.LogDesignEvent("PVP:WaitingScreen:CancelPressed");
			};

            PushMenuAct( _menuAct );
		}
	}
	/// <summary>
	/// Same PvP entry reached from the missions panel; popping restores the missions and levels
	/// panels and calls OnPvPClicked instead of reopening normal missions.
	/// </summary>
	public void OnPVPFromMissions()
	{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			MenuAct _menuAct = new MenuAct();
			PvP.InAnimation ();
			BackButton.InAnimation ();
			LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.OutAnimation();
			LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
			LevelModes.MoveToPostion(1, false, 0.5f);
			Constants.isMultiplayerMode = true;
			GameModes.OutAnimation ();
			_menuAct.MenuPop += delegate() {
				FindObjectOfType<MultiplayerManager>().DisconnectFromPhoton();
				FindObjectOfType<MultiplayerManager>().stopBotTime();
				LevelInfoManager.Instance.SelectedLevelType = LevelInfoManager.LevelType.Missions;

				Constants.isMultiplayerMode = false;
				LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.InAnimation();
				LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().InAnimation();
				LevelModes.MoveToPostion(0, false, 0.5f);
				LevelModes.GetComponent<LevelWindowManager>().OnPvPClicked();
				PvP.OutAnimation();
			};
			PushMenuAct( _menuAct	);
		}
	}



/// <summary>
/// Pops the current top act first (on a fresh menu, the one hiding the bottom bar), so the level
/// screen replaces it rather than stacking on it. Popping the new act hides the level screen and
/// PvP level panel and brings back the bottom bar and rewarded-ad button.
/// </summary>
public void OnPlayNew()
{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			Constants.PlayPressed = true;
			hideTapdaqAd();
			PopMenuAct();
			MenuAct _menuAct = new MenuAct();
			MainMenuBottomBar.OutAnimation ();
			BackButton.InAnimation ();
			LevelModes.InAnimation ();
			LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.MoveToPostion(0, false, 0.5f);
			LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false,0.5f);
			rewardedAdButton.OutAnimation();
			_menuAct.MenuPop += delegate() {
				LevelModes.OutAnimation ();
				LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.MoveToPostion(1, false, 0.5f);
				LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false,0.5f);
				PvPLvlPanel.OutAnimation();
				MainMenuBottomBar.InAnimation ();
				rewardedAdButton.InAnimation();
			};
			PushMenuAct( _menuAct	);
		}
	}
	/// <summary>
	/// Ungated; hides the main-menu items and opens the upgrade screen, and popping returns to the
	/// bottom bar and game modes.
	/// </summary>
	public void UpgradeTutorialRedirection()
	{
		MenuAct _menuAct = new MenuAct();
		MainMenuBottomBar.OutAnimation ();
		GameModes.OutAnimation ();
		rewardedAdButton.OutAnimation ();
        LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.OutAnimation();
        LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
        LevelModes.MoveToPostion(1, false, 0.5f);
		MenuBG.SetActive( false);
		UpgradeMenu.InAnimation ();
		UpgardeGuns.InAnimation ();
		upgradeBG.InAnimation ();
		_menuAct.MenuPop += delegate() {
			MainMenuBottomBar.InAnimation ();
			rewardedAdButton.InAnimation ();
			UpgradeMenu.OutAnimation ();
			UpgardeGuns.OutAnimation ();
			upgradeBG.OutAnimation ();
			GameModes.InAnimation ();
			MenuBG.SetActive(true);
		};
		PushMenuAct( _menuAct );
	}
	/// <summary>
	/// Ungated; opens the upgrade screen over missions, and popping returns to the missions and
	/// levels panels.
	/// </summary>
	public void UpgradeSuggestionRedirection()
	{
		MenuAct _menuAct = new MenuAct();
        LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.OutAnimation();
        LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
        LevelModes.MoveToPostion(1, false, 0.5f);
		MenuBG.SetActive( false);
		UpgradeMenu.InAnimation ();
		UpgardeGuns.InAnimation ();
		upgradeBG.InAnimation ();
		_menuAct.MenuPop += delegate() {
			MenuBG.SetActive(true);
			UpgradeMenu.OutAnimation ();
			UpgardeGuns.OutAnimation ();
			upgradeBG.OutAnimation ();
			LevelModes.GetComponent<LevelWindowManager>().MissionsButtons.InAnimation();
			LevelModes.GetComponent<LevelWindowManager>().LevelsPanel.GetComponent<AnimateTweenUsingPositionArray>().InAnimation();
			LevelModes.MoveToPostion(0, false, 0.5f);
		};
		PushMenuAct( _menuAct );
	}

	/// <summary>
	/// Closes the menu ad and opens the IAP screen; popping only hides it.
	/// </summary>
	public void OnAdCoinsPressed()
	{	
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			hideTapdaqAd();
			IAPScreen.InAnimation ();
			MenuAct _menuAct = new MenuAct();
			_menuAct.MenuPop += delegate() {
				IAPScreen.OutAnimation();
			};
			PushMenuAct( _menuAct );	
		}
	}
	public void OnCongratspanel()
	{
		if (canClick) {
			canClick = false;
			StartCoroutine(SetCanClick());
			CongratsPanel.InAnimation ();
			MenuAct _menuAct = new MenuAct();
			_menuAct.MenuPop += delegate() {
				CongratsPanel.OutAnimation();
			};
			PushMenuAct( _menuAct );
		}
	}
	/// <summary>
	/// Does not clear canClick or start the cooldown, so every back tap while the gate is open pops
	/// one act.
	/// </summary>
	public void OnBackButtonPressed()
	{
		if (canClick) {
			
			PopMenuAct ();
			
		}
	}
	/// <summary>
	/// Reopens the gate after ClickWait; each running copy sets it true when its own wait ends.
	/// </summary>
	IEnumerator SetCanClick()
	{		
		yield return new WaitForSeconds(ClickWait);
		canClick = true;
	}
}
