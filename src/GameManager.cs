/*
 * Handles player input and mission bookkeeping for a level. OnEnable publishes the component as
 * the static Instance, subscribes to drag gestures and schedules setReferences 0.1 seconds later
 * to wire the input controller, tutorial and multiplayer manager. Drags become a
 * field-of-view-scaled axis (tempX, tempY) read through GetDragAxis, and button calls go to
 * FPSInputController. OnBeginPressed logs analytics start events, activates the player controller
 * and tutorial, and starts the mission timer. Update enables every CameraPathAnimator once the
 * Begin button is pressed in path-animator missions.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class GameManager : MonoBehaviour
{

    public HudScript hudScript;
    public FPSInputController InputController;
    public DragRecognizer drag;
    public FPSController fpsController;
    public GameObject pathAnimatorObj;
    public AudioClip TruckEngineSound;
    public AudioClip TruckMovingSound;
    /// <summary>
    /// Set in OnBeginPressed; setMissionEndTime sets the end, and getMissionCompleteTime returns
    /// the difference.
    /// </summary>
    protected float missionStartTime;
    protected float missionEndTime;
    protected int bulletsFired;
    protected float tempX;
    protected float tempY;
    /// <summary>
    /// Base sensitivity applied to both drag axes in OnDrag.
    /// </summary>
    protected float Speed = 0.5f;
    [HideInInspector]
    public Sniper3DEnemyHandler enemyHandler;
    public bool MovementTutorialOverride;
    public bool ResetGesture;
    public bool isPathAnimatorMission;
    public bool IsBikeMission;
    /// <summary>
    /// Latches after the first enabling pass in Update, so path animators are switched on only
    /// once.
    /// </summary>
    private bool isFirstTime;

    private MultiplayerManager multiplayerController;


    /// <summary>
    /// Points to the most recently enabled GameManager.
    /// </summary>
    public static GameManager Instance;

    void Start()
    {
    }
    /// <summary>
    /// Runs 0.1 seconds after OnEnable. It hands the HUD's tutorial manager to TutorialActivator
    /// outside multiplayer, falls back to the FPSController on the input controller's object, and
    /// links the zoom slider.
    /// </summary>
    public void setReferences()
    {
        enemyHandler = FindObjectOfType<Sniper3DEnemyHandler>();

        if (TutorialActivator.Instance != null && !Constants.isMultiplayerMode)
        {
            TutorialActivator.Instance.TutorialManager = hudScript.TutorialManager;
        }
        if (fpsController == null)
        {
            fpsController = InputController.gameObject.GetComponent<FPSController>();
        }
        InputController.scopeSlider = hudScript.zoomScopeSlider;
        if (multiplayerController == null)
        {
            multiplayerController = FindObjectOfType<MultiplayerManager>();
        }


    }
    void Update()
    {

        if (isPathAnimatorMission && Constants.BeginPressed && !isFirstTime)
        {
            isFirstTime = true;
            if (FindObjectOfType<CameraPathAnimator>())
            {
                CameraPathAnimator[] Camerpatanimators = FindObjectsOfType<CameraPathAnimator>();
                foreach (CameraPathAnimator _path in Camerpatanimators)
                {
                    _path.GetComponent<CameraPathAnimator>().enabled = true;
                }

            }

        }
    }
    public void playBikeMovingSound()
    {
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.BIKE_MOVING_SOUND);
        }
    }
    public void stopBikeMovingSound()
    {
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.BIKE_MOVING_SOUND);
        }
    }
    void OnEnable()
    {


        Instance = this;
        Invoke("setReferences", .1f);
        if (drag)
        {
            // Subscribing here and unsubscribing in OnDisable keeps the drag recognizer from
            // calling a disabled manager.
            drag.OnGesture += OnDrag;
        }

    }
    void OnDisable()
    {

        if (drag)
        {
            drag.OnGesture -= OnDrag;
        }
    }
    void OnDrag(DragGesture gesture)
    {


        // With the movement override on, the gesture is dropped completely, including the forward
        // to InputController.
        if (Constants.IsMovementOverride)
        {
            return;
        }

        if (!ResetGesture)
        {

            if (fpsController && fpsController.FPSCamera)
            {
                // The field of view is doubled and clamped to 45..60, then divided by 60, so
                // narrow zoom slows the drag. For example, at FOV 25 the factor is 50 / 60 ≈ 0.83.
                // With DeltaMove.x = 10 and deltaTime = 0.02, tempX = 10 × 0.04 × 0.5 × 0.83 ≈
                // 0.17.
                tempX = (gesture.DeltaMove.x * (Time.deltaTime * 2) * Speed) * (Mathf.Clamp(fpsController.FPSCamera.fieldOfView * 2, 45, 60) / 60f);
                tempY = (gesture.DeltaMove.y * (Time.deltaTime * 2) * Speed) * (Mathf.Clamp(fpsController.FPSCamera.fieldOfView * 2, 45, 60) / 60f);
            }
        }
        else
        {
            // A one-shot reset: the gesture's delta is reset, tempX and tempY keep their previous
            // values, and the flag clears.
            gesture.setDeltaMove();
            ResetGesture = false;
        }

        if (InputController)
        {
            InputController.OnDrag(gesture);
        }


    }

    public void setAxisToZero()
    {
    }

    public Vector2 GetDragAxis()
    {
        return new Vector2(tempX, tempY);
    }
    public void Shoot()
    {
        InputController.Shoot();
        // Counts shots for getBulletsFired.
        bulletsFired++;


    }
    public void Zoom()
    {
        InputController.Zoom();
    }
    public void ZoomInOutForReload()
    {
        Zoom();
        hudScript.ToggleZoom();
    }
    public void ZoomInOutForReloadWithIndex(int Index)
    {
        OnZoomValueChanged(Index);
        hudScript.ToggleZoom();
    }
    public void OnZoomUp()
    {
        InputController.onZoomUp();
    }
    public void OnZoomDown()
    {
        InputController.onZoomDown();
    }
    public void OnZoomValueChanged(int Value)
    {
        InputController.OnZoomValueChanged(Value);
    }

    public void HideGun()
    {
        // Passes the inverse of the global zoom flag.
        fpsController.HideGun(!Constants.isZoomed);
    }
    public void setMissionEndTime()
    {
        missionEndTime = Time.time;
    }

    public float getMissionCompleteTime()
    {
        // For example, a start of 12.5 and an end of 47.0 give 34.5 seconds.
        return missionEndTime - missionStartTime;
    }
    public int getBulletsFired()
    {
        return bulletsFired;
    }
    public void onArmorPiercing()
    {
        // Sets a global flag that other code reads, then plays the armor-piercing sound.
        Constants.isArmorPiercingOn = true;
        if (fpsController && fpsController.GetComponent<GunHanddle>() && fpsController.GetComponent<GunHanddle>().CurrentGun.gameObject.GetComponent<GunMecanim>())
        {
        }
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.ArmorPiercing);
        }
    }

    public void disablePathAnimator()
    {
        // Unparents the input controller so it stops following its parent's movement.
        InputController.gameObject.transform.parent = null;
    }
    public void StabalizeGun()
    {
        fpsController.disableNoise();
    }

    public void OnBeginPressed()
    {

        if (!Constants.isMultiplayerMode)
        {
            if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
            {
                // Progression names join the prefix with the level number, so level 3 logs
                // "Mission3".
                GAManager.Instance.LogProgressionEvent(GAProgressionStatus.Start, "CartoonEnv", "Start", "Mission" + Constants.Selected_Level, 0);
            }
            else if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                GAManager.Instance.LogProgressionEvent(GAProgressionStatus.Start, "CartoonEnv", "Start", "Boss" + LevelInfoManager.Instance.SelectedBossLevel, 0);
            }
        }
        else
        {
            if (Constants.pvpTutorialPlaying)
            {
                GAManager.Instance.LogProgressionEvent(GAProgressionStatus.Start, "CartoonEnv", "Start", "PvPTutorial", 0);
            }

        }

        // The HUD bullet count and muzzle position are refreshed 1 second later, through
        // setBulletCountAfterTime.
        Invoke("setBulletCountAfterTime", 1f);

        if (fpsController)
        {
            fpsController.gameObject.SetActive(true);

        }

        if (TutorialActivator.Instance)
        {
            if (fpsController)
            {

                TutorialActivator.Instance.killShotManager = fpsController.gameObject.GetComponent<KillShotManager>();
            }

            TutorialActivator.Instance.TUtorialAim();
            TutorialActivator.Instance.ActivateTutorialOnBegin();
        }

        // Starts the timer that getMissionCompleteTime measures from.
        missionStartTime = Time.time;


        if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            GAManager.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Details:Start");
        }
        else if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
        {
            GAManager.Instance.LogDesignEvent("Endless:Mission" + LevelInfoManager.Instance.TimesPlayedEndlessLevel.ToString() + ":Details:Start");
        }


        if (InputController)
        {
            // Switching the object off and on again re-runs the input controller's OnDisable and
            // OnEnable.
            InputController.gameObject.SetActive(false);
            InputController.gameObject.SetActive(true);
        }
    }
    void setBulletCountAfterTime()
    {
        Instance.hudScript.setBulletCount();

        if (FindObjectOfType<GunMecanim>())
        {
            FindObjectOfType<GunMecanim>().setMuzzlePosition();
        }
    }
    public void sendDamageToEnemyOnHit()
    {
    }

    public void SendDamageCallToEnemies()
    {

    }

}
