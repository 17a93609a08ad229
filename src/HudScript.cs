/*
 * Drives the in-game HUD of a sniper level: begin screen, scope and zoom, target marking, ability
 * buttons with their purchase panels, pause, and the end-of-level fail and complete screens. Awake
 * fills the mission texts, and the Start coroutine then sets up the scope, zoom labels, sounds,
 * ads and the target-marking loop. Once OnBeginPressed or StartMultiplayerGameplay sets
 * Constants.BeginPressed, Update raycasts from the FPS camera each frame to show distance and to
 * flag whether an enemy is under the crosshair. The MarkingTarget coroutine reads those flags to
 * fill the marking bar. Most state is shared through static Constants flags such as isZoomed,
 * isInZoomMode and isPlayingReloadingProcess.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class HudScript : MonoBehaviour
{
	public PlayerScript player;

	public Text EnemyKilledNotifText;

	public Text RemainingEnemiesText;

	public Text MultiplayerkillCount;

	public GameObject beginScreen;

	public GameObject beginScreenCamera;

	public GameObject PVPScreen;

	public GameObject DisconnectedScreen;

	public GameObject beginScreenPlayButton;

	public GameObject RoundEndScreen;

	public Text RoundEndStatusText;

	public Sniper3DGameplayTutorialManager TutorialManager;

	public GameObject ShootModeItems;

	public AutoSpotter enemySpotter;

	public AnimateTweenUsingPositionArray StabalizerIAPScreen;

	public AnimateTweenUsingPositionArray SpotterIAPScreen;

	public AnimateTweenUsingPositionArray SlowMoIAPScreen;

	public AnimateTweenUsingPositionArray PiercerIAPScreen;

	public AnimateTweenUsingPositionArray PopUpPanelMultiplayer;

	public Text PopPanelMultiplayerDesc;

	public Text SpotterCount;

	public Text StabilizerCount;

	public Text SloMoCount;

	public Text PiercerCount;

	public Text TotalBullets;

	public Text RemainingBullets;

	public GameObject headShot;

	public GameObject CivilianWarning;

	public Image AlertFiller;

	public Image hitSprite;

	public Image stabalizeSprite;

	public Text targetDistanceText;

	public Text missionTitle;

	public Text Objective;

	public Text Reward;

	public Text MissionXP;

	public Text Target;

	public Text Intel;

	public Text WinMsg;

	public Text FailMsg;

	public Text supportingCharacter;

	public Image TargetImage;

	public Sprite[] ZombieSprites;

	public Text Timer;

	public GameObject EnemiesKilledUI;

	protected Text txtEnemyCount;

	public Text TotalEnemies;

	public Text KilledEnemies;

	public Image HealthBar;

	public LevelWinFail levelFailComplete;

	public Text failReasonText;

	public Text successText;

	public GameObject hudItems;

	public GameObject gameItems;

	public GameObject zoomButton;

	public GameObject aim;

	public GameObject TutorialPanel;

	public GameObject pausePanel;

	public GameObject zoomScope;

	public GameObject Scope1;

	public GameObject Scope2;

	public GameObject Scope3;

	public GameObject Scope4;

	public Text ZoomMidValue;

	public Text ZoomMaxValue;

	public Slider ZoomSlider;

	public ScopeZoomScript zoomScopeSlider;

	public Image enemiesKilledBar;

	public GameObject MarkingTargetBarBG;

	public GameObject targetTaggedText;

	public GameObject CameraHintDialogueBox;

	public Text targetTaggedName;

	public Image MarkingTargetBar;

	public Image carExplosionBar;

	public Transform MissionDetailsDialog;

	private GameObject FPSCamera;

	public TextMesh SoundText;

	private int ScopeUpgradeNum;

	private bool enemyInTarget;

	private bool enemyMarked;

	private string tempEnemyName;

	public SlowMotionManager slowMotionManager;

	protected GameplaySpecialOfferUIHandler specialOfferHandler;

	private Gun currentGun;

	private bool AwakeCalled;

	public AudioClip typeSound;

	public GameObject stickyButton;

	private bool gameovercalled;

	private AudioSource[] sounds;

	private float[] ActualVolumes;

	public RectTransform[] _squadButtons;

	public RectTransform[] _squadIcons;

	public GameObject _disabledButton;

	private bool panicSoundSwitched;

	private bool zoomToggleOn;

	private int randomizeFactor;

	private Color color;

	private BloomAndFlares bloomScript;

	private float defaultBloomValue;

	public string InternetDC = "You have disconnected. Check your internet connection and play again.";

	public string EnemyLeft = "Opponent has left the match. You win!";

	/// <summary>
	/// Seconds of marking progress. It starts at 3, but MarkingTarget's idle branch resets it to 0
	/// whenever no unmarked enemy is in view.
	/// </summary>
	private float markingTargetTime = 3f;

	protected bool isZoom = true;

	private bool SloMo = true;

	/// <summary>
	/// Shared debounce for the ability buttons: SetCanClick sets it back to true ClickWait (2)
	/// scaled seconds after any press.
	/// </summary>
	private bool canClick = true;

	private float ClickWait = 2f;

	private int zoomTimes = 1;

	[HideInInspector]
	public bool zoomActionCompleted = true;

	/// <summary>
	/// Starts with an empty delegate, so invoking it needs no null check even with no subscribers.
	/// It fires on each local shot and when the alert bar fills.
	/// </summary>
	public static event Action PlayerFire = delegate
	{
	};

	/// <summary>
	/// Pops the scope to 1.3 times its size over 0.1 s, then back to 1 over 0.1 s. Estimated time
	/// keeps the tween running while the time scale is slowed or paused.
	/// </summary>
	public void RecoilScope()
	{
		LeanTween.scale(zoomScope, Vector3.one * 1.3f, 0.1f).setUseEstimatedTime(true).setOnComplete(() =>
		{
			LeanTween.scale(zoomScope, Vector3.one, 0.1f).setUseEstimatedTime(true);
		});
	}

	/// <summary>
	/// Each subscription here has a matching removal in OnDisable, so a disabled HUD no longer
	/// reacts to game-over or purchase events.
	/// </summary>
	private void OnEnable()
	{
		PlayerScript.OnGameOver += gameOver;
		ExitBehavior.OnGameOver += gameOver;
		CCTVManager.OnGameOver += gameOver;
		InAppHandler.AbilityPurchased += setAbilitesCounter;
	}

	private void OnDisable()
	{
		PlayerScript.OnGameOver -= gameOver;
		ExitBehavior.OnGameOver -= gameOver;
		CCTVManager.OnGameOver -= gameOver;
		InAppHandler.AbilityPurchased -= setAbilitesCounter;
		// Also stops every sound when the HUD is disabled, but only if a SoundManager instance
		// still exists.
		if (SoundManager.GetInstance() != null)
		{
			SoundManager.GetInstance().StopAllSounds();
		}
	}

	public void setStickyUpSprite()
	{
	}

	public void setStickyPressedSprite()
	{
	}

	/// <summary>
	/// Re-enables the ability buttons after ClickWait seconds. WaitForSeconds uses scaled time, so
	/// slow motion lengthens the lockout in real time.
	/// </summary>
	private IEnumerator SetCanClick()
	{
		yield return new WaitForSeconds(ClickWait);
		canClick = true;
	}

	/// <summary>
	/// Uses one slow-motion charge when one is available and SloMo has not been blocked. With zero
	/// charges it resumes the game, slides in the slow-mo purchase panel and pauses once that tween
	/// completes. The other three panels are sent to position 1.
	/// </summary>
	public void OnSloMoPressed()
	{
		if (canClick)
		{
			canClick = false;
			StartCoroutine(SetCanClick());
			if (InventoryManager.Instance.SlowMoCount > 0)
			{
				// With charges left but SloMo false, a press does nothing except start the 2 s
				// lockout.
				if (SloMo)
				{
					slowMotionManager.StartSloMo();
					InventoryManager.Instance.SlowMoCount--;
					TutorialActivator.Instance.ActivateTutorialOnSlowMoPressed();
					setAbilitesCounter();
					GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":SloMo:Used");
				}
			}
			else
			{
				Methods.resumeGame();
				SlowMoIAPScreen.MoveToPostion(0, false, 0f, delegate
				{
					InvokePause();
				});
				StabalizerIAPScreen.MoveToPostion(1);
				SpotterIAPScreen.MoveToPostion(1);
				PiercerIAPScreen.MoveToPostion(1);
				GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":SloMo:PurchaseDialogue");
			}
		}
	}

	/// <summary>
	/// BlockSloMo and AllowSloMo flip the flag that OnSloMoPressed checks. OnSlowMo does not check
	/// it.
	/// </summary>
	public void BlockSloMo()
	{
		SloMo = false;
	}

	public void AllowSloMo()
	{
		SloMo = true;
	}

	public void ShowMissionDetailDialog(bool show)
	{
		MissionDetailsDialog.gameObject.SetActive(show);
	}

	public int getCurrentLevel()
	{
		return Constants.Selected_Level;
	}

	/// <summary>
	/// The AwakeCalled guard makes this run once, even if Awake is reached again.
	/// </summary>
	private void Awake()
	{
		if (AwakeCalled)
		{
			return;
		}
		AwakeCalled = true;
		if (Constants.isMultiplayerMode && !Constants.pvpTutorialPlaying)
		{
			beginScreenPlayButton.SetActive(false);
		}
		// Mission text and the win and fail messages are set only past level 2 or on boss levels.
		// Lower levels keep whatever the scene holds.
		if (Constants.Selected_Level > 2 || LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
		{
			missionTitle.text = Constants.MissionTitle;
			if (Target)
			{
				Target.text = Constants.Target;
			}
			if (Intel)
			{
				Intel.text = Constants.Intel;
			}
			WinMsg.text = "TARGET ELIMINATED";
			FailMsg.text = "YOU HAVE BEEN KILLED";
		}
	}

	/// <summary>
	/// Only levels above 3 use the alert bar. After 0.1 s it adds one tick per scaled second for 60
	/// ticks, with fill = ticks / 60 (30 ticks give 0.5). When it is full it raises PlayerFire.
	/// </summary>
	private IEnumerator FillAlertBar()
	{
		if (Constants.Selected_Level > 3)
		{
			yield return new WaitForSeconds(0.1f);
			float temp = 0f;
			while (temp < 60f)
			{
				temp += 1f;
				if (AlertFiller)
				{
					AlertFiller.fillAmount = temp / 60f;
				}
				yield return new WaitForSeconds(1f);
			}
			PlayerFire();
		}
	}

	/// <summary>
	/// Works because OnBeginPressed starts FillAlertBar by its string name. StopCoroutine by name
	/// only stops coroutines started that way.
	/// </summary>
	public void FillAlertBarOnPanic()
	{
		StopCoroutine("FillAlertBar");
		AlertFiller.fillAmount = 1f;
	}

	/// <summary>
	/// Shows clip size and current clip each plus one: a gun with ClipSize 4 and Clip 2 displays
	/// "5" and "3".
	/// </summary>
	public void setBulletCount()
	{
		currentGun = GameManager.Instance.fpsController.GetComponent<GunHanddle>().CurrentGun;
		if (currentGun)
		{
			TotalBullets.text = (currentGun.ClipSize + 1).ToString();
			RemainingBullets.text = (currentGun.Clip + 1).ToString();
		}
	}

	/// <summary>
	/// Clears the target after 0.1 s, waits 1.3 s more, then appends one character every
	/// timeOfTyping seconds. Each character plays the type sound at the world origin. It stops
	/// early as soon as the player presses begin, leaving partial text.
	/// </summary>
	private IEnumerator TextTyper(string _sourceText, Text destination, float timeOfTyping)
	{
		yield return new WaitForSeconds(0.1f);
		destination.text = string.Empty;
		yield return new WaitForSeconds(1.3f);
		int counter = 0;
		Vector3 position = Vector3.zero;
		while (!Constants.BeginPressed && counter < _sourceText.Length)
		{
			destination.text += _sourceText[counter];
			if (typeSound != null)
			{
				AudioSource.PlayClipAtPoint(typeSound, position);
			}
			counter++;
			yield return new WaitForSeconds(timeOfTyping);
		}
	}

	/// <summary>
	/// Used only in Endless levels, where it reveals the counter panel and shows the passed count
	/// against the handler's total.
	/// </summary>
	public void setEnemiesCount(int remainingCount)
	{
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
		{
			EnemiesKilledUI.SetActive(true);
			TotalEnemies.text = GameManager.Instance.enemyHandler.totalEnemies.ToString();
			KilledEnemies.text = remainingCount.ToString();
		}
	}

	/// <summary>
	/// Activates the scope overlay that matches the gun's zoom upgrade level: 1 to 3 pick Scope1 to
	/// Scope3, and anything from 4 up picks Scope4. A value of 0 or below activates none.
	/// </summary>
	private void setScopeSprite()
	{
		ScopeUpgradeNum = SingeltonBase<GunInfoManager>.Instance.GetSniperUpgarde(PreferenceManager.getSelectedGun(), (int)GunShopController.GunAttributes.Zoom);
		if (ScopeUpgradeNum == 1)
		{
			Scope1.SetActive(true);
		}
		else if (ScopeUpgradeNum == 2)
		{
			Scope2.SetActive(true);
		}
		else if (ScopeUpgradeNum == 3)
		{
			Scope3.SetActive(true);
		}
		else if (ScopeUpgradeNum >= 4)
		{
			Scope4.SetActive(true);
		}
	}

	/// <summary>
	/// The upgraded zoom is capped at the gun's own maxZoom, and the middle label is the midpoint
	/// between 1x and that maximum. A maximum of 8 shows "8x" and "4.5x".
	/// </summary>
	private void setZoomXValue()
	{
		Methods.LogString("HudScript setzoomXValue");
		float maxZoom = SingeltonBase<GunInfoManager>.Instance.GetSelectedGunAttributeValueByAttributeId(true, (int)GunShopController.GunAttributes.Zoom);
		maxZoom = ((!(maxZoom > SingeltonBase<GunInfoManager>.Instance.GetSniperInfo(PreferenceManager.getSelectedGun()).maxZoom)) ? maxZoom : SingeltonBase<GunInfoManager>.Instance.GetSniperInfo(PreferenceManager.getSelectedGun()).maxZoom);
		ZoomMaxValue.text = maxZoom + "x";
		ZoomMidValue.text = string.Format("{0}x", (maxZoom + 1f) / 2f);
	}

	/// <summary>
	/// Places the begin-screen camera at the FPS camera's pose so the view does not jump when
	/// gameplay starts.
	/// </summary>
	private void setBeginCameraPosition()
	{
		Transform fpsCamera = GameManager.Instance.fpsController.FPSCamera.transform;
		if (beginScreenCamera && fpsCamera)
		{
			beginScreenCamera.transform.position = fpsCamera.position;
			beginScreenCamera.transform.rotation = fpsCamera.rotation;
		}
	}

	/// <summary>
	/// Runs as a coroutine, so its work is staggered: the leaderboard fetch is invoked after 1 s,
	/// and the rest waits 1 s so that other scene objects such as the FPS controller exist.
	/// </summary>
	private IEnumerator Start()
	{
		Invoke("GetScoreFromLeaderBoard", 1f);
		if (SoundManager.GetInstance())
		{
			SoundManager.GetInstance().StopSound(SoundManager.Sound.MENU_BG);
			SoundManager.GetInstance().Play(SoundManager.Sound.BG_MUSIC2);
			SoundManager.GetInstance().Play(SoundManager.Sound.HARBOUR_AMBIENCE);
		}
		yield return new WaitForSeconds(1f);
		if (!Constants.isMultiplayerMode)
		{
			setBeginCameraPosition();
		}
		setScopeSprite();
		setZoomXValue();
		// These static flags live for the whole app, so state left over from a previous level is
		// cleared here, before gameplay begins.
		Constants.isZoomed = false;
		Constants.isInZoomMode = false;
		if (Constants.Selected_Level > 2)
		{
			MissionXP.text = Constants.Level_XP.ToString();
			Reward.text = Constants.CashReward.ToString();
			supportingCharacter.text = Constants.supportingCharacter.ToString();
			StartCoroutine(TextTyper(Constants.Objective, Objective, 0.1f));
		}
		Constants.isPlayingReloadingProcess = false;
		Constants.isZoomed = false;
		Constants.KillShotActive = false;
		Constants.MenuFromPause = false;
		Constants.LevelFail = false;
		yield return new WaitForEndOfFrame();
		PreferenceManager.NumberOfTimesGameIsPlayed++;
		Debug.Log("Mopub load request to admanager");
		// In multiplayer the ad load runs only once until isMultiplayerAdLoadCalled is cleared,
		// which onPauseYes does when leaving. Single-player levels request ads on every start,
		// keyed by level number.
		if (SingeltonBase<NORRELIATapdaqHandler>.Instance)
		{
			if (Constants.isMultiplayerMode)
			{
				Methods.LogString("BeforeLoadAdcall: " + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedMultiplayer);
				if (!Constants.isMultiplayerAdLoadCalled)
				{
					SingeltonBase<NORRELIATapdaqHandler>.Instance.LoadAd(SingeltonBase<LevelInfoManager>.Instance.TimesPlayedMultiplayer);
					SingeltonBase<NORRELIATapdaqHandler>.Instance.RequestLevelEndAd(SingeltonBase<LevelInfoManager>.Instance.TimesPlayedMultiplayer);
					Constants.isMultiplayerAdLoadCalled = true;
				}
			}
			else
			{
				SingeltonBase<NORRELIATapdaqHandler>.Instance.LoadAd(Constants.Selected_Level);
				SingeltonBase<NORRELIATapdaqHandler>.Instance.RequestLevelEndAd(Constants.Selected_Level);
			}
		}
		Invoke("setCurrentSceneValue", 4f);
		SetSoundText();
		Constants.IsFirstBulletFired = false;
		if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
		{
			GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Details");
		}
		else if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
		{
			GAManager.Instance.LogDesignEvent("Endless:Mission" + LevelInfoManager.Instance.TimesPlayedEndlessLevel + ":Details");
		}
		// A squad button is hidden when the saved preference for its index is false. The loop uses
		// _squadButtons' length only.
		for (int i = 0; i < _squadButtons.Length; i++)
		{
			if (!PreferenceManager.getSquad(i))
			{
				_squadButtons[i].gameObject.SetActive(false);
			}
		}
		specialOfferHandler = FindObjectOfType<GameplaySpecialOfferUIHandler>();
		if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
		{
			if (LevelInfoManager.Instance.SelectedBossLevel > 1)
			{
				specialOfferHandler.UpdateSpecialOfferUI();
			}
		}
		player = FindObjectOfType<PlayerScript>();
		setAbilitesCounter();
		// The marking loop starts here and runs until a kill shot is active. It consumes the
		// enemyInTarget and enemyMarked flags that Update writes.
		StartCoroutine(MarkingTarget());
		if (Constants.Selected_Level == 6 && !Constants.isMultiplayerMode)
		{
			StartCoroutine(cameraMissionHInt());
		}
	}

	private IEnumerator cameraMissionHInt()
	{
		while (!Constants.BeginPressed)
		{
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(5f);
	}

	/// <summary>
	/// The whole body is wrapped in try/catch, so a missing component on a hit object is logged
	/// instead of stopping the HUD. Nothing runs before the begin button is pressed.
	/// </summary>
	private void Update()
	{
		try
		{
			if (!Constants.BeginPressed)
			{
				return;
			}
			// A slider value of -1 means "not zoomed". Calling OnZoomValueChanged lets
			// setToggleZoomValues leave zoom if zoomToggleOn is still set, but only when no reload
			// is in progress.
			if ((int)ZoomSlider.value == -1 && Constants.BeginPressed && !Constants.isPlayingReloadingProcess)
			{
				OnZoomValueChanged();
			}
			if (Constants.isPlayingReloadingProcess)
			{
				ZoomSlider.interactable = false;
			}
			else
			{
				ZoomSlider.interactable = true;
			}
			// The FPS camera is looked up lazily and cached, because the controller may not exist
			// during the first frames.
			if (!FPSCamera && GameManager.Instance.fpsController && GameManager.Instance.fpsController.GetComponent<FPSController>())
			{
				FPSCamera = GameManager.Instance.fpsController.GetComponent<FPSController>().FPSCamera.gameObject;
			}
			RaycastHit hitInfo;
			// Distance and enemy checks need a cached camera, active zoom mode and a raycast hit.
			// Otherwise the frame ends with the previous flags left unchanged.
			if (!FPSCamera || !Constants.isInZoomMode || !Physics.Raycast(FPSCamera.transform.position, FPSCamera.transform.forward, out hitInfo))
			{
				return;
			}
			if (hitInfo.collider)
			{
				targetDistanceText.text = ((int)hitInfo.distance).ToString();
				if (Constants.isMultiplayerMode)
				{
					Constants.pvpHitObj = hitInfo.point;
				}
			}
			// The enemy-marking flags are only updated once the unlocked sniper level is above 3.
			// Below that, only the distance text changes.
			if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel <= 3)
			{
				return;
			}
			// Three cases, single-player only: an enemy whose SpottedIndicator is not marked yet
			// lets marking progress begin, and an already marked enemy shows its name. Anything
			// else, including all multiplayer hits, clears both flags.
			if (!Constants.isMultiplayerMode && hitInfo.collider.tag.Equals("enemy") && !hitInfo.collider.GetComponentInParent<SpottedIndicator>().is_Marked)
			{
				enemyInTarget = true;
				enemyMarked = false;
			}
			else if (!Constants.isMultiplayerMode && hitInfo.collider.tag.Equals("enemy") && hitInfo.collider.GetComponentInParent<SpottedIndicator>().is_Marked)
			{
				enemyMarked = true;
				enemyInTarget = true;
				tempEnemyName = hitInfo.collider.GetComponentInParent<CharacterBehaviour>().EnemeyName;
			}
			else
			{
				enemyInTarget = false;
				enemyMarked = false;
			}
		}
		catch (Exception ex)
		{
			Debug.Log(ex);
		}
	}

	/// <summary>
	/// Polls every 0.01 scaled seconds, so it ticks at most once per frame. Each tick adds 0.01
	/// while an unmarked enemy stays in the scope, and marking completes once the total reaches
	/// 1.5, about 150 ticks. The bar shows progress / 1.5: 0.75 shows half full.
	/// </summary>
	private IEnumerator MarkingTarget()
	{
		yield return new WaitForSeconds(0.01f);
		while (!Constants.KillShotActive)
		{
			if (enemyInTarget && !enemyMarked && Constants.isInZoomMode)
			{
				if (markingTargetTime < 1.5f)
				{
					markingTargetTime += 0.01f;
					MarkingTargetBar.fillAmount = markingTargetTime / 1.5f;
					MarkingTargetBarBG.SetActive(true);
				}
				else
				{
					targetMarked();
				}
			}
			else if (enemyInTarget && enemyMarked && Constants.isInZoomMode)
			{
				MarkingTargetBarBG.SetActive(true);
				MarkingTargetBar.fillAmount = 0f;
				targetTaggedText.SetActive(true);
				targetTaggedName.text = tempEnemyName;
			}
			else
			{
				MarkingTargetBarBG.SetActive(false);
				markingTargetTime = 0f;
				MarkingTargetBar.fillAmount = 0f;
				targetTaggedText.SetActive(false);
			}
			yield return new WaitForSeconds(0.01f);
		}
	}

	public Image getCarExplosionBar()
	{
		return carExplosionBar;
	}

	/// <summary>
	/// Resets progress first, then re-raycasts so that only an enemy still under the crosshair gets
	/// its indicator enabled and the marked sound.
	/// </summary>
	private void targetMarked()
	{
		markingTargetTime = 0f;
		MarkingTargetBar.fillAmount = 0f;
		RaycastHit hitInfo;
		if (Physics.Raycast(FPSCamera.transform.position, FPSCamera.transform.forward, out hitInfo) && enemyInTarget && hitInfo.collider.tag.Equals("enemy"))
		{
			hitInfo.collider.GetComponentInParent<SpottedIndicator>().EnableIndicator();
			if (SoundManager.GetInstance())
			{
				SoundManager.GetInstance().Play(SoundManager.Sound.ENEMYMARKED);
			}
		}
	}

	/// <summary>
	/// The leaderboard key depends on the mode: the PVP key in multiplayer, the campaign key
	/// otherwise.
	/// </summary>
	private void GetScoreFromLeaderBoard()
	{
		if (Constants.isMultiplayerMode)
		{
			SingeltonBase<LeaderBoardManager>.Instance.GetPlayerScore(Constants.PVPleaderboardKey);
		}
		else
		{
			SingeltonBase<LeaderBoardManager>.Instance.GetPlayerScore(Constants.CampaignleaderboardKey);
		}
	}

	private void enableStickyButton()
	{
		// Slides the sticky button in on level 4 after the squad-change tutorial, and on the
		// slow-mo tutorial level after gameplay tutorial 3.
		if (Constants.Selected_Level - 1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
		{
			stickyButton.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0.1f);
		}
		if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
		{
			stickyButton.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0.1f);
		}
	}

	private void setCurrentSceneValue()
	{
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
	}

	public void updateHUD()
	{
		UpdateEnemyCountAndBar();
		updateHealthBar();
	}

	public void ShowCivilianWarning(bool show)
	{
		CivilianWarning.SetActive(show);
	}

	public void OnPausePressed()
	{
		Methods.pauseGame();
	}

	public void OnResumePressed()
	{
		Methods.resumeGame();
	}

	/// <summary>
	/// Invoked from ToggleZoom 0.4 real seconds after a zoom-in. If zoom was cancelled in the
	/// meantime, isZoomed is false and the scope is not shown.
	/// </summary>
	public void OnScopeViewActive()
	{
		if (Constants.isZoomed)
		{
			aim.SetActive(false);
			zoomScope.SetActive(true);
			GameManager.Instance.HideGun();
			zoomActionCompleted = true;
		}
	}

	/// <summary>
	/// Zooming out takes effect immediately. Zooming in only sets isZoomed, and the scope overlay
	/// appears later through OnScopeViewActive. Invoke counts scaled time, so multiplying by
	/// timeScale keeps the delay near 0.4 real seconds: at a time scale of 0.5 the call waits 0.2
	/// scaled seconds.
	/// </summary>
	public void ToggleZoom()
	{
		if (Constants.isZoomed)
		{
			if (!Constants.isMultiplayerMode && Constants.Selected_Level != Sniper3DGameplayTutorialManager.SlowMoTutorialNum)
			{
				TutorialActivator.Instance.ActivateTutorialOnZoom();
			}
			if (SoundManager.GetInstance())
			{
				SoundManager.GetInstance().Play(SoundManager.Sound.ZOOMOFF);
			}
			aim.SetActive(true);
			zoomScope.SetActive(false);
			Constants.isZoomed = false;
			GameManager.Instance.HideGun();
			zoomActionCompleted = true;
		}
		else
		{
			if (SoundManager.GetInstance())
			{
				SoundManager.GetInstance().Play(SoundManager.Sound.ZOOMON);
			}
			Constants.isZoomed = true;
			Invoke("OnScopeViewActive", 0.4f * Time.timeScale);
		}
	}

	private void ToggleZoom2()
	{
		isZoom = !isZoom;
	}

	/// <summary>
	/// Shows kills over total and the bar fill as their fraction: 3 of 10 gives "3/10" and 0.3. A
	/// total above 1000 is shown as "Infinity" with an empty bar.
	/// </summary>
	private void UpdateEnemyCountAndBar()
	{
		if (enemiesKilledBar == null)
		{
			return;
		}
		float fillAmount = 0f;
		int totalEnemies = FindObjectOfType<Sniper3DEnemyHandler>().totalEnemies;
		int levelKP = Constants.getLevelKP();
		txtEnemyCount.text = levelKP + "/" + totalEnemies;
		fillAmount = (float)levelKP / (float)totalEnemies;
		if (totalEnemies > 1000)
		{
			fillAmount = 0f;
			txtEnemyCount.text = levelKP + "/Infinity";
		}
		enemiesKilledBar.fillAmount = fillAmount;
	}

	/// <summary>
	/// Re-finds the player if the reference was lost, then sets the bar to current health over max
	/// health.
	/// </summary>
	public void updateHealthBar()
	{
		if (!player)
		{
			player = FindObjectOfType<PlayerScript>();
		}
		if (player)
		{
			HealthBar.fillAmount = player.playerCurrentHealth / player.MaxHealth;
		}
	}

	/// <summary>
	/// Bound to three static game-over events. Each call schedules the fail screen 1 s later, so
	/// several events can each schedule one.
	/// </summary>
	public void gameOver()
	{
		Methods.LogString("gameOver called");
		Invoke("gameOverFunctionality", 1f);
	}

	private void showGameoverAfterDelay2()
	{
		Methods.LogString("showGameoverAfterDelay2 called");
		Invoke("gameOverFunctionality", 1f);
	}

	/// <summary>
	/// Hiding the HUD and showing the result screen repeat on every call. The discount counters
	/// change only on the first call, which gameovercalled guards. A boss failure counts in
	/// BossFailedTimes and any other failure in LevelFailedTimes. The level counter is checked
	/// first, and whichever counter triggers the offer is reset to 0. The exception is the boss
	/// try-gun case, which leaves BossFailedTimes as it is.
	/// </summary>
	private void gameOverFunctionality()
	{
		Constants.isGameOver = true;
		Constants.LevelFail = true;
		hudItems.SetActive(false);
		aim.SetActive(false);
		Methods.LogString("gameOverFunctionality called");
		levelFailComplete.gameObject.SetActive(true);
		if (!gameovercalled)
		{
			if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
			{
				SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes++;
			}
			else
			{
				SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes++;
			}
			if (SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes >= 1 && specialOfferHandler)
			{
				specialOfferHandler.UpdateSpecialOfferUI();
				SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes = 0;
			}
			else if (SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes >= 1 && specialOfferHandler)
			{
				if (SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen == 1)
				{
					specialOfferHandler.ShowTryGunOffer();
				}
				else
				{
					specialOfferHandler.UpdateSpecialOfferUI();
					SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes = 0;
				}
			}
			gameovercalled = true;
		}
		SoundManager.INSTANCE.StopSound(SoundManager.Sound.PANIC);
	}

	private void InvokePause()
	{
		Methods.pauseGame();
	}

	public void SetFailReasonText(string failReason)
	{
		if (failReasonText)
		{
			failReasonText.text = failReason;
		}
	}

	/// <summary>
	/// lvlComplete and ShowLevelCompleteFailScreen both show the completion result after 2 s.
	/// </summary>
	public void lvlComplete()
	{
		Invoke("lvlCompleteFunctionality", 2f);
	}

	public void ShowLevelCompleteFailScreen()
	{
		Invoke("lvlCompleteFunctionality", 2f);
	}

	/// <summary>
	/// Counts completions per level type and shows the special offer on the third mission
	/// completion (the counter passes 2) or the second endless completion (it passes 1), then
	/// resets that counter. Stage 1 of either try-gun flag moves to 2, and an active try-gun offer
	/// records the offered gun and recalculates its discount.
	/// </summary>
	private void lvlCompleteFunctionality()
	{
		Constants.isGameOver = false;
		Constants.isMissionComplete = true;
		hudItems.SetActive(false);
		aim.SetActive(false);
		levelFailComplete.gameObject.SetActive(true);
		if (SoundManager.INSTANCE)
		{
			SoundManager.INSTANCE.StopSound(SoundManager.Sound.PANIC);
		}
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
		{
			SingeltonBase<SmartDiscountManager>.Instance.NormalMissionCompleteTimes++;
			if (SingeltonBase<SmartDiscountManager>.Instance.NormalMissionCompleteTimes > 2 && specialOfferHandler)
			{
				SingeltonBase<SmartDiscountManager>.Instance.NormalMissionCompleteTimes = 0;
				specialOfferHandler.UpdateSpecialOfferUI();
			}
		}
		else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
		{
			if (SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive == 1 && specialOfferHandler)
			{
				specialOfferHandler.UpdateSpecialOfferUI();
			}
		}
		else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
		{
			SingeltonBase<SmartDiscountManager>.Instance.EndlessMissionCompleteTimes++;
			if (SingeltonBase<SmartDiscountManager>.Instance.EndlessMissionCompleteTimes > 1 && specialOfferHandler)
			{
				SingeltonBase<SmartDiscountManager>.Instance.EndlessMissionCompleteTimes = 0;
				specialOfferHandler.UpdateSpecialOfferUI();
			}
		}
		if (SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen == 1)
		{
			SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen = 2;
		}
		if (SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive == 1)
		{
			SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive = 2;
			SingeltonBase<SmartDiscountManager>.Instance.GunShownInTryOffer = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId;
			SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
		}
	}

	public void disableLvlComplete()
	{
		levelFailComplete.gameObject.SetActive(false);
		aim.SetActive(true);
	}

	/// <summary>
	/// Scales the headshot label up over 0.5 × timeScale seconds. On completion it starts scaling
	/// back and hides the label in the same step.
	/// </summary>
	public void ShowHeadShot()
	{
		headShot.SetActive(true);
		LeanTween.scale(headShot, new Vector2(1.2f, 1.2f), 0.5f * Time.timeScale).setOnComplete(onHeadTextShowComplete);
	}

	private void onHeadTextShowComplete()
	{
		LeanTween.scale(headShot, new Vector2(1f, 1f), 0.4f);
		headShot.SetActive(false);
	}

	/// <summary>
	/// Muting works by snapshotting every AudioSource's volume into ActualVolumes at the same index
	/// and setting each to 0. onPauseNo and onPauseYes restore by index and skip sources destroyed
	/// in the meantime. In multiplayer the game is not actually paused, only the UI is shown.
	/// </summary>
	public void onPause()
	{
		aim.SetActive(false);
		if (!Constants.isMultiplayerMode)
		{
			Methods.pauseGame();
		}
		Sniper3DGameplayTutorialManager sniper3DGameplayTutorialManager = FindObjectOfType<Sniper3DGameplayTutorialManager>();
		if (sniper3DGameplayTutorialManager)
		{
			sniper3DGameplayTutorialManager.gameObject.SetActive(false);
		}
		pausePanel.SetActive(true);
		sounds = FindObjectsOfType<AudioSource>();
		ActualVolumes = new float[sounds.Length];
		for (int i = 0; i < sounds.Length; i++)
		{
			ActualVolumes[i] = sounds[i].volume;
			sounds[i].volume = 0f;
		}
	}

	/// <summary>
	/// Flips the saved sound preference and updates the label to the new state.
	/// </summary>
	public void OnSound()
	{
		bool soundOn = PreferenceManager.getSoundStatus();
		PreferenceManager.setSoundStatus(!soundOn);
		soundOn = !soundOn;
		if (SoundText)
		{
			if (soundOn)
			{
				SoundText.text = "Sound/On";
			}
			else
			{
				SoundText.text = "Sound/Off";
			}
		}
	}

	/// <summary>
	/// Refreshes all four ability counters from the inventory singleton. It is also bound to the
	/// purchase event, so bought items show immediately.
	/// </summary>
	public void setAbilitesCounter()
	{
		if (SingeltonBase<InventoryManager>.Instance)
		{
			SpotterCount.text = SingeltonBase<InventoryManager>.Instance.EnemySpotterCount.ToString();
			StabilizerCount.text = SingeltonBase<InventoryManager>.Instance.StabalizerCount.ToString();
			PiercerCount.text = SingeltonBase<InventoryManager>.Instance.ArmorPiercingCount.ToString();
			SloMoCount.text = SingeltonBase<InventoryManager>.Instance.SlowMoCount.ToString();
		}
	}

	public void setSpotterCount()
	{
		if (SingeltonBase<InventoryManager>.Instance)
		{
			SpotterCount.text = SingeltonBase<InventoryManager>.Instance.EnemySpotterCount.ToString();
		}
	}

	public void setStablizerCount()
	{
		if (SingeltonBase<InventoryManager>.Instance)
		{
			StabilizerCount.text = SingeltonBase<InventoryManager>.Instance.StabalizerCount.ToString();
		}
	}

	public void setPiercerCount()
	{
		if (SingeltonBase<InventoryManager>.Instance)
		{
			PiercerCount.text = SingeltonBase<InventoryManager>.Instance.ArmorPiercingCount.ToString();
		}
	}

	public void setSlomoCount()
	{
		if (SingeltonBase<InventoryManager>.Instance)
		{
			SloMoCount.text = SingeltonBase<InventoryManager>.Instance.SlowMoCount.ToString();
		}
	}

	private void SetSoundText()
	{
		bool soundOn = PreferenceManager.getSoundStatus();
		if (SoundText)
		{
			if (soundOn)
			{
				SoundText.text = "Sound/On";
			}
			else
			{
				SoundText.text = "Sound/Off";
			}
		}
	}

	private void ShowAdd()
	{
		Debug.Log("Mopub show request to admanager");
		SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowAd();
	}

	/// <summary>
	/// Leaves to the menu: it restores the time scale and resets Constants before loading, restores
	/// muted volumes, requests an ad, and disconnects multiplayer. The game then goes to the menu
	/// through the loading scene, with SwitchScreenScript.Target telling that scene where to go
	/// next.
	/// </summary>
	public void onPauseYes()
	{
		Time.timeScale = 1f;
		Constants.reset();
		if (SoundManager.GetInstance())
		{
			SoundManager.GetInstance().StopAllSounds();
			SoundManager.GetInstance().Play(SoundManager.Sound.MENU_BG);
		}
		if (Constants.isMultiplayerMode)
		{
			Constants.isMultiplayerAdLoadCalled = false;
		}
		if (sounds != null && sounds.Length > 0)
		{
			for (int i = 0; i < sounds.Length; i++)
			{
				if (sounds[i] != null)
				{
					sounds[i].volume = ActualVolumes[i];
				}
			}
		}
		Constants.MenuFromPause = true;
		ShowAdd();
		Constants.isComingFromGameplay = true;
		if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
		{
			Constants.hasPlayedWithPromo = true;
		}
		if (Constants.isMultiplayerMode)
		{
			MultiplayerManager multiplayerManager = FindObjectOfType<MultiplayerManager>();
			if (multiplayerManager)
			{
				multiplayerManager.DisconnectFromPhoton();
			}
		}
		Methods.resumeGame();
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// Any exception here, such as sounds never having been filled by onPause, is logged instead of
	/// thrown. The aim is shown again only when the scope overlay is inactive.
	/// </summary>
	public void onPauseNo()
	{
		try
		{
			if (zoomScope && !zoomScope.activeSelf && aim)
			{
				aim.SetActive(true);
			}
			Methods.resumeGame();
			Sniper3DGameplayTutorialManager sniper3DGameplayTutorialManager = FindObjectOfType<Sniper3DGameplayTutorialManager>();
			if (sniper3DGameplayTutorialManager)
			{
				sniper3DGameplayTutorialManager.gameObject.SetActive(true);
			}
			if (pausePanel)
			{
				pausePanel.SetActive(false);
			}
			for (int i = 0; i < sounds.Length; i++)
			{
				if (sounds[i] != null)
				{
					sounds[i].volume = ActualVolumes[i];
				}
			}
		}
		catch (Exception ex)
		{
			Debug.Log(string.Empty + ex);
		}
	}

	/// <summary>
	/// ":Retry" is appended to the event-flow string only once per flow. The restart needs one unit
	/// of energy. Without it nothing else happens.
	/// </summary>
	public void onRestart()
	{
		if (!Constants.EventFlowString.Contains("Retry"))
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":Retry", "FreeDialogue");
		}
		if (EnergyManager.HasEnoughEnergyToPlay(1))
		{
			Time.timeScale = 1f;
			Constants.reset();
			EnergyManager.UseEnergy();
			SwitchScreenScript.Target = Application.loadedLevelName;
			Application.LoadLevel("LoadingScene");
		}
	}

	/// <summary>
	/// A reload blocks the local shot and the PlayerFire event. In multiplayer the damage call to
	/// enemies is sent regardless. The first multiplayer shot, when no kill shot is active, swaps
	/// background music for panic music once per HUD.
	/// </summary>
	public void Shoot()
	{
		if (!Constants.isPlayingReloadingProcess)
		{
			GameManager.Instance.Shoot();
			PlayerFire();
			if (!Constants.isMultiplayerMode)
			{
				TutorialActivator.Instance.ActivateTutorialOnFirePressed();
			}
		}
		if (Constants.isMultiplayerMode)
		{
			GameManager.Instance.SendDamageCallToEnemies();
			if (!panicSoundSwitched && !Constants.KillShotActive)
			{
				if (SoundManager.GetInstance())
				{
					SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
					SoundManager.GetInstance().Play(SoundManager.Sound.PANIC_BG);
				}
				panicSoundSwitched = true;
			}
		}
	}

	/// <summary>
	/// Drops repeated presses until ToggleZoom has finished, then flips isInZoomMode and forwards
	/// the zoom to GameManager.
	/// </summary>
	public void Zoom()
	{
		if (zoomActionCompleted)
		{
			zoomActionCompleted = false;
			ToggleZoom();
			Constants.isInZoomMode = !Constants.isInZoomMode;
			GameManager.Instance.Zoom();
		}
	}

	/// <summary>
	/// Passes the slider value truncated to an int to GameManager and to setToggleZoomValues.
	/// Nothing happens during a reload.
	/// </summary>
	public void OnZoomValueChanged()
	{
		if (!Constants.isPlayingReloadingProcess)
		{
			if (ZoomSlider && GameManager.Instance)
			{
				GameManager.Instance.OnZoomValueChanged((int)ZoomSlider.value);
			}
			setToggleZoomValues((int)ZoomSlider.value);
		}
	}

	/// <summary>
	/// Any value above -1 counts as zoomed. zoomToggleOn makes ToggleZoom run only on the change
	/// between zoomed and unzoomed, not on every slider step. A value above 7 also triggers the
	/// zoom tutorial outside multiplayer and the slow-mo tutorial level.
	/// </summary>
	public void setToggleZoomValues(int ZoomValue)
	{
		if (ZoomValue > -1)
		{
			Constants.isInZoomMode = true;
			if (ZoomValue > 7 && !Constants.isMultiplayerMode && Constants.Selected_Level != Sniper3DGameplayTutorialManager.SlowMoTutorialNum)
			{
				TutorialActivator.Instance.ActivateTutorialOnZoom();
			}
			if (!zoomToggleOn)
			{
				zoomToggleOn = true;
				ToggleZoom();
			}
		}
		else if (zoomToggleOn)
		{
			Constants.isInZoomMode = false;
			zoomToggleOn = false;
			ToggleZoom();
		}
	}

	public void OnZoomUp()
	{
		GameManager.Instance.OnZoomUp();
	}

	public void OnZoomDown()
	{
		GameManager.Instance.OnZoomDown();
	}

	/// <summary>
	/// Starts gameplay: the HUD appears, BeginPressed unlocks Update, and the alert bar starts by
	/// its string name. Bullet counts are read 1 s later, after the gun exists. The HUD's child
	/// AudioListener is then turned off.
	/// </summary>
	public void OnBeginPressed()
	{
		beginScreen.SetActive(false);
		hudItems.SetActive(true);
		gameItems.SetActive(true);
		updateHUD();
		Constants.BeginPressed = true;
		StartCoroutine("FillAlertBar");
		GameManager.Instance.OnBeginPressed();
		Invoke("setBulletCount", 1f);
		GetComponentInChildren<AudioListener>().enabled = false;
	}

	/// <summary>
	/// Multiplayer version of OnBeginPressed: it hides the PVP screen too, starts no alert bar and
	/// does not schedule the bullet count.
	/// </summary>
	public void StartMultiplayerGameplay()
	{
		PVPScreen.SetActive(false);
		beginScreen.SetActive(false);
		hudItems.SetActive(true);
		gameItems.SetActive(true);
		updateHUD();
		Constants.BeginPressed = true;
		GameManager.Instance.OnBeginPressed();
		GAManager.Instance.LogDesignEvent("PVP:GameplayScreen:Round" + Constants.MatchNumber + ":start");
	}

	public void SwitchGun()
	{
		GameManager.Instance.InputController.gameObject.GetComponent<GunHanddle>().SwitchGun();
	}

	/// <summary>
	/// The armor-piercing tutorial hook runs on every accepted press, even with no charges. With
	/// zero charges only the piercer panel goes to position 0, and the game is not paused
	/// afterward.
	/// </summary>
	public void OnArmorPiercing()
	{
		if (canClick)
		{
			canClick = false;
			StartCoroutine(SetCanClick());
			TutorialActivator.Instance.ActivateTutorialOnArmorPiercing();
			if (InventoryManager.Instance.ArmorPiercingCount > 0)
			{
				GameManager.Instance.onArmorPiercing();
				InventoryManager.Instance.ArmorPiercingCount--;
				setAbilitesCounter();
				GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":ArmorPiercer:Used");
			}
			else
			{
				Methods.resumeGame();
				SlowMoIAPScreen.MoveToPostion(1);
				StabalizerIAPScreen.MoveToPostion(1);
				SpotterIAPScreen.MoveToPostion(1);
				SlowMoIAPScreen.MoveToPostion(1);
				PiercerIAPScreen.MoveToPostion(0);
				GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":ArmorPiercer:PurchaseDialogue");
			}
		}
	}

	/// <summary>
	/// A charge is spent before the spotter runs. Without charges the spotter panel slides in and
	/// the game pauses once its tween completes.
	/// </summary>
	public void OnEnemySpotter()
	{
		if (canClick)
		{
			canClick = false;
			StartCoroutine(SetCanClick());
			if (InventoryManager.Instance.EnemySpotterCount > 0)
			{
				TutorialActivator.Instance.ActivateTutorialOnSpotterPressed();
				InventoryManager.Instance.EnemySpotterCount--;
				enemySpotter.SpotEnemies();
				setAbilitesCounter();
				GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":AutoSpotter:Used");
			}
			else
			{
				Methods.resumeGame();
				SlowMoIAPScreen.MoveToPostion(1);
				StabalizerIAPScreen.MoveToPostion(1);
				SpotterIAPScreen.MoveToPostion(0, false, 0f, delegate
				{
					InvokePause();
				});
				SlowMoIAPScreen.MoveToPostion(1);
				PiercerIAPScreen.MoveToPostion(1);
				GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":AutoSpotter:PurchaseDialogue");
			}
		}
	}

	/// <summary>
	/// Has no debounce and no SloMo check. Without charges it shows the panel and pauses after 1
	/// scaled second through Invoke.
	/// </summary>
	public void OnSlowMo()
	{
		if (InventoryManager.Instance.SlowMoCount > 0)
		{
			TutorialActivator.Instance.ActivateTutorialOnSlowMoPressed();
			slowMotionManager.StartSloMo();
			InventoryManager.Instance.SlowMoCount--;
			setAbilitesCounter();
		}
		else
		{
			Invoke("InvokePause", 1f);
			SlowMoIAPScreen.MoveToPostion(0);
		}
	}

	/// <summary>
	/// Using a charge sets the static isStabalized flag, stabilizes the gun and starts the sprite
	/// and bloom effect.
	/// </summary>
	public void OnStabalizer()
	{
		if (canClick)
		{
			canClick = false;
			StartCoroutine(SetCanClick());
			if (InventoryManager.Instance.StabalizerCount > 0)
			{
				Constants.isStabalized = true;
				GameManager.Instance.StabalizeGun();
				animateStabalizeEffect();
				TutorialActivator.Instance.ActivateTutorialOnSTabalizerPressed();
				InventoryManager.Instance.StabalizerCount--;
				setAbilitesCounter();
				if (SoundManager.GetInstance())
				{
					SoundManager.GetInstance().Play(SoundManager.Sound.StabalizeGun);
				}
				GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Stabalizer:Used");
			}
			else
			{
				Methods.resumeGame();
				SlowMoIAPScreen.MoveToPostion(1);
				StabalizerIAPScreen.MoveToPostion(0, false, 0f, delegate
				{
					InvokePause();
				});
				SpotterIAPScreen.MoveToPostion(1);
				SlowMoIAPScreen.MoveToPostion(1);
				PiercerIAPScreen.MoveToPostion(1);
				GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Stabalizer:PurchaseDialogue");
			}
		}
	}

	/// <summary>
	/// Index 0 stabilizer, 1 spotter, 2 slow-mo, 3 piercer. Any other index only resumes the game.
	/// </summary>
	public void OnAbilitiesIAPCancel(int abilityIndex)
	{
		switch (abilityIndex)
		{
		case 0:
			StabalizerIAPScreen.MoveToPostion(1);
			break;
		case 1:
			SpotterIAPScreen.MoveToPostion(1);
			break;
		case 2:
			SlowMoIAPScreen.MoveToPostion(1);
			break;
		case 3:
			PiercerIAPScreen.MoveToPostion(1);
			break;
		}
		OnResumePressed();
	}

	private void animateStabalizeEffect()
	{
		StartCoroutine("StabalizeEffectRoutine");
	}

	/// <summary>
	/// Raises the stabilize sprite's alpha by 0.1 per frame while it is below 0.1. From fully
	/// transparent that takes one step.
	/// </summary>
	private IEnumerator StabalizeEffectRoutine()
	{
		stabalizeSprite.gameObject.SetActive(true);
		StartCoroutine(startBloomEffect());
		while (stabalizeSprite.color.a < 0.1f)
		{
			color = stabalizeSprite.color;
			color.a += 0.1f;
			stabalizeSprite.color = color;
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// The bloom component and its default threshold are captured on the first lookup and shared
	/// with StopBloomEffect. The threshold drops 0.05 per frame until below 0.2, then is set to
	/// exactly 0.2: from 0.5 it steps 0.45, 0.40 … and then snaps to 0.2.
	/// </summary>
	private IEnumerator startBloomEffect()
	{
		if (bloomScript == null)
		{
			if (GameManager.Instance.fpsController && GameManager.Instance.fpsController.FPSCamera.GetComponent<BloomAndFlares>())
			{
				bloomScript = GameManager.Instance.fpsController.FPSCamera.GetComponent<BloomAndFlares>();
			}
			defaultBloomValue = bloomScript.bloomThreshold;
		}
		while (bloomScript.bloomThreshold >= 0.2f)
		{
			bloomScript.bloomThreshold -= 0.05f;
			yield return new WaitForEndOfFrame();
		}
		bloomScript.bloomThreshold = 0.2f;
	}

	/// <summary>
	/// Raises the threshold 0.05 per frame until it passes the stored default, then sets it back to
	/// that default exactly.
	/// </summary>
	private IEnumerator StopBloomEffect()
	{
		if (bloomScript == null)
		{
			if (GameManager.Instance.fpsController && GameManager.Instance.fpsController.FPSCamera.GetComponent<BloomAndFlares>())
			{
				bloomScript = GameManager.Instance.fpsController.FPSCamera.GetComponent<BloomAndFlares>();
			}
			defaultBloomValue = bloomScript.bloomThreshold;
		}
		while (bloomScript.bloomThreshold <= defaultBloomValue)
		{
			bloomScript.bloomThreshold += 0.05f;
			yield return new WaitForEndOfFrame();
		}
		bloomScript.bloomThreshold = defaultBloomValue;
	}
}
