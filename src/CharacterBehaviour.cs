/*
 * Drives one character through a level: it walks a route of Point waypoints on a NavMeshAgent,
 * waits at each point for that point's stay time while playing its animation, and flees or shoots
 * once alerted. Update counts counter up toward TCount. It then calls setDest to start walking to
 * TargetPoints[index], and calls switchState on arrival. switchState either starts a shooting
 * coroutine or schedules switchAfterDelay to apply the point's pose. Panic and PanicInVehicle,
 * hooked to HudScript.PlayerFire in OnEnable, rewrite TargetPoints and push counter to TCount so
 * the next Update leaves at once. Start finishes setup first, then polls until
 * Constants.BeginPressed before acting on an inspector-set ShootMode.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class CharacterBehaviour : MonoBehaviour
{
    public bool isCivilian;

    /// <summary>
    /// When true, the ShootPointGO branch of panicWithDelay swaps in the new route but leaves
    /// ShootMode as it was instead of setting it.
    /// </summary>
    public bool isRadioGuy = false;

    /// <summary>
    /// Makes onMuzzleComplete return the animator to MGBossFire instead of AIM after a shot.
    /// </summary>
    public bool isBoss2 = false;

    /// <summary>
    /// Start puts the animator into SniperLyingFlat, and panicWithDelay turns on the first
    /// LineRenderer found in the children.
    /// </summary>
    public bool isSniperEnemy = false;
    
    /// <summary>
    /// When set, starting to shoot also starts StartRunAfterShootTimer, which later clears canShoot
    /// and calls Panic again so the PanicPoint branch can run.
    /// </summary>
    public bool canRunAfterShoot = false;

    /// <summary>
    /// Lets ShootTargetCoroutine start the run timer only once for this character; ShootTarget does
    /// not check it.
    /// </summary>
    bool hasStartedTimer = false;

    /// <summary>
    /// Counted in whole-second steps: 5.0 gives five 1 s waits, and 4.5 also gives five (Timer goes
    /// 0,1,2,3,4 before reaching 5).
    /// </summary>
    public float RunAfterShootTime = 5.0f;

    public bool isMachine;

/// <summary>
/// Selects ShootUp instead of AIM wherever an aiming pose is set (ShootTarget, onMuzzleComplete and
/// the AIM case of switchAfterDelay).
/// </summary>
public bool AimUp;

    /// <summary>
    /// The SIT pose sets agent.baseOffset to offsetValue, and setDest puts back the initialOffset
    /// read in Start before the next walk.
    /// </summary>
    public bool AdjustOffsetWhileSitting;
    public float offsetValue;

    private float initialOffset;

    public string EnemeyName = String.Empty;
    /// <summary>
    /// When true, Update returns early while Constants.BeginPressed is false and on every frame for
    /// vehicle enemies, so neither walks its route from Update until then.
    /// </summary>
    public bool DontStartWithoutBeginPress = true;


    public bool should_not_panic_if_activated = false;

    /// <summary>
    /// Set by PlayReactionAnim; from then on Panic runs panicWithDelay through a 1 s Invoke instead
    /// of directly.
    /// </summary>
    private bool shouldPanicWithDelay = false;
    //Tutorial Stuff

    public Collider TutorialCollider;


    SoundManager sm;
    /// <summary>
    /// Taken from this GameObject in Start; it plays the alert sound on panic and on EnemyReload,
    /// and the taunt on game over, so those paths need the component present.
    /// </summary>
    private EnemySoundsManager enemySoundsManager;
    /// <summary>
    /// Its pitch and volume are randomised per shot in animateMuzzle.
    /// </summary>
    public AudioSource fireSound;

    /// <summary>
    /// Skips the agent and route setup in Start and routes HudScript.PlayerFire to PanicInVehicle
    /// instead of Panic.
    /// </summary>
    public bool IsVehicleEnemy;

    public bool IsBoss;

    bool scared = false;

    /// <summary>
    /// The Point components on its children, in hierarchy order, become TargetPoints.
    /// </summary>
    public GameObject TargetGO; //empty gameobject which has all the child gameobject as targets

    /// <summary>
    /// Written into the last TargetPoints slot when panicking without shooting; LookForward turns
    /// to its forward while panic is true.
    /// </summary>
    public Point PanicPoint;

    /// <summary>
    /// Animator and behaviour of enemyTarget, cached in Start and used by stopTargetMovement.
    /// </summary>
    private Animator enemyAnimator;
    private NavMeshAgent enemyAgent;

    /// <summary>
    /// Filled from TargetGO in Start; panicWithDelay may overwrite one slot or replace the whole
    /// array.
    /// </summary>
    private Point[] TargetPoints; //inputs will be saved in this

    /// <summary>
    /// setDest sends the agent to this position, and switchState reads its Point, so it must carry
    /// a Point component.
    /// </summary>
    private Transform currentTarget; //current destination

    /// <summary>
    /// panicWithDelay ignores a thief until snatched is true.
    /// </summary>
    public bool isThief;

    public GameObject stolenItem;

    bool chasePathSet;

    bool snatched = false;

    /// <summary>
    /// Seconds spent at the current point; once it reaches TCount, Update heads on. Setting counter
    /// = TCount makes the next Update leave right away, and the turning coroutines keep it at 0 so
    /// the wait does not expire while they rotate.
    /// </summary>
    [HideInInspector]
    public float counter;

    /// <summary>
    /// Stay time of the current point, reloaded from Point.stayTime in switchState.
    /// </summary>
    [HideInInspector]
    public float TCount;

    public GameObject BulletTrail;

    /// <summary>
    /// World-space distance under which Update counts as arrived; with 0.2, a character 0.15 units
    /// from the point calls switchState, while one 0.3 units away keeps walking.
    /// </summary>
    public float distThreshold = 0.2f;

    /// <summary>
    /// Grows by the frame time on each Update past the begin check; once above AttackAfterTime,
    /// setDest takes NextPoint from enemyTarget's Point instead of the route.
    /// </summary>
    private float AttackDelayTimer;

    private float HittingTimer;

    /// <summary>
    /// Keeps setDest from running again every frame while walking; cleared on arrival, on panic and
    /// every frame when followMovingTarget is set.
    /// </summary>
    bool DestSet;

    /// <summary>
    /// True wraps the route back to its first point; false holds the index on the last point.
    /// </summary>
    public bool loop = true;

    [Tooltip("For changing speed proportional to animator offset")]
    public float speedOffsetPlayer = 0.8f;

    private float WalkSpeed;

    /// <summary>
    /// Overwritten in Start with the first Animator in the children, whatever is assigned in the
    /// inspector.
    /// </summary>
    public Animator animator;
    /// <summary>
    /// Left null for vehicle enemies, which is why Update checks it before syncing speed.
    /// </summary>
    private NavMeshAgent agent;
    /// <summary>
    /// Position in TargetPoints of the next point; Update resets it to 0 when it falls outside the
    /// array.
    /// </summary>
    private int index = 0;

    /// <summary>
    /// The Point whose ArrivePointAnim (in setDest) or PlayAnimation (in switchState and
    /// switchAfterDelay) chooses the animator state.
    /// </summary>
    Point NextPoint;
    public Transform enemyTarget;

    public float AttackAfterTime;
    public float HitEnemyTime;
    private CharacterBehaviour enemyPB;

    /// <summary>
    /// Capsule centre z and radius captured in Start; the SNEAK walk changes them and setDest
    /// restores them before each new walk.
    /// </summary>
    private float DefColliderPosZ;
    private float DefColliderRadius;
    private CapsuleCollider collider;

    public GameObject MuzzleFlash;
    /// <summary>
    /// Restored before each flash because the LeanTween scale animation drives the flash down to
    /// zero.
    /// </summary>
    private Vector3 MuzzleScale;

    RaycastHit hit;

    /// <summary>
    /// Found by child name with Transform.Find, so the child must be named after PointerTargetTag;
    /// its tag is not checked.
    /// </summary>
    private Transform _PointerTarget;
    public const string PointerTargetTag = "PointerTargetTag";

    /// <summary>
    /// Most pose, walk and shooting steps check its hp first, so a dead character stops changing
    /// state.
    /// </summary>
    DamageManager damageManager;

    /// <summary>
    /// Default shooting and facing target whenever ShootingTarget is null.
    /// </summary>
    PlayerScript playerScript;

    /// <summary>
    /// When set, the turning coroutines aimed at the player lerp only the yaw angle instead of the
    /// full rotation.
    /// </summary>
    public bool isOnlyYrotation = false;

    #region shoot_mode

    /// <summary>
    /// Whether an alert leads to shooting; cleared when the target's health reaches zero or when
    /// the run-after-shoot timer ends, which also ends LookAtTarget.
    /// </summary>
    public bool canShoot = false;

    /// <summary>
    /// In setDest it stops firing and plays the run state; in switchState it starts
    /// ShootTargetCoroutine at the point reached.
    /// </summary>
    public bool ShootMode = false; //indentifys if enemy has to run or shoot the point

    /// <summary>
    /// Loop condition of fire; while it is true LookForward stops turning, so the aiming coroutines
    /// keep control of rotation.
    /// </summary>
    public bool isShooting = false;

    /// <summary>
    /// Must carry a DamageManager, since fire applies damage through it and reads its hp without a
    /// null check.
    /// </summary>
    public Transform ShootingTarget; //running loc or enemy units can be the targets unless player dies or mission fails

    /// <summary>
    /// Must be set for panicWithDelay to take the shooting branch even when ShootPointGO is used.
    /// </summary>
    public Point ShootPoint; //empty gameobject which has point components (this will always be there for one shoot target)

    /// <summary>
    /// When set, its child Points replace the route, and switchState stops firing at each point
    /// once that point's stay time has passed.
    /// </summary>
    public GameObject ShootPointGO; //empty gameobject which has child gameobjects for shoot points

    /// <summary>
    /// Makes Panic and PanicInVehicle act only the first time; StartRunAfterShootTimer clears it so
    /// a second Panic can pick the fleeing branch.
    /// </summary>
    bool ExecutedOnce = false;

    /// <summary>
    /// Cast to int for DamageManager targets, so 1.5 deals 1 there, while the player receives the
    /// full float.
    /// </summary>
    public float shootDamage = 1f;

    /// <summary>
    /// fire ends its loop as soon as this object has no parent.
    /// </summary>
    public GameObject CarryItem; //the body or arms enemy will shoot
    
    public GameObject thiefTarget;

    public bool isKillerWithBody;

    public GameObject deadBody;


    #endregion


    /// <summary>
    /// When set, the BOMBPLANT pose schedules activateBomb by name after 4 s.
    /// </summary>
    public bool isBombPlanter;

    public GameObject BombGO;

    /// <summary>
    /// Activated at the end of Start, after the begin press.
    /// </summary>
    public GameObject emptyCollider;

    /// <summary>
    /// Makes LookForward face PanicPoint's forward instead of NextPoint's.
    /// </summary>
    public bool panic = false;

    bool rideArrived;

    /// <summary>
    /// GoTowardsRide does nothing unless this is set.
    /// </summary>
    public Point RideStoppingPoint;

    /// <summary>
    /// Clears DestSet every frame so setDest re-issues the destination each frame once the wait has
    /// run out.
    /// </summary>
    public bool followMovingTarget = false;

    /// <summary>
    /// Changes only the stay time; counter keeps its value, so a smaller value can end the current
    /// wait on the next Update.
    /// </summary>
    public void SetTCount(float _tcount)
    {
        TCount = _tcount;
    }

    /// <summary>
    /// Runs as a coroutine: all component lookups happen in the first frame, then it yields until
    /// the begin press before any alert from ShootMode.
    /// </summary>
    IEnumerator Start()
    {

        // On the zoom-shoot tutorial level, the tutorial collider is switched off once the
        // gameplay tutorial has been completed.
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum)
        {
            if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            {
                if (TutorialCollider)
                {
                    TutorialCollider.enabled = false;
                }
            }
        }

        
        
        
        enemySoundsManager = GetComponent<EnemySoundsManager>();
        damageManager = GetComponent<DamageManager>();
        sm = FindObjectOfType<SoundManager>();
        // Needs a Sniper3DEnemyHandler in the scene; its player becomes the default target for
        // fire and the turning coroutines.
        playerScript = FindObjectOfType<Sniper3DEnemyHandler>().player;
        if (this.MuzzleFlash != null)
        {
            MuzzleScale = this.MuzzleFlash.transform.localScale;
        }
        _PointerTarget = transform.Find(PointerTargetTag);
        // Vehicle enemies have no agent or route, so offset, speed and TargetPoints are only read
        // for infantry.
        if (!IsVehicleEnemy)
        {
            if (TargetGO != null)
            {
                TargetPoints = TargetGO.GetComponentsInChildren<Point>();
            }

            agent = GetComponent<NavMeshAgent>();
            initialOffset = agent.baseOffset;
        }

        animator = GetComponentInChildren<Animator>();
        animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.IDLE);
        if (!IsVehicleEnemy)
        {
            WalkSpeed = agent.speed;
            if (TargetGO != null)
            {
                // Requires TargetGO to have at least one Point child, otherwise the index 0 access
                // throws here.
                currentTarget = TargetPoints[index].transform; //initial destination is the first gameobject in hierarchy
                // counter starts equal to TCount, so the first Update past the begin check heads
                // straight to the first point.
                counter = TCount = TargetPoints[index].stayTime;
            }
        }
        
        // Requires a CapsuleCollider on this GameObject; its default centre z and radius are kept
        // for setDest.
        collider = GetComponent<CapsuleCollider>();
        DefColliderPosZ = collider.center.z;
        DefColliderRadius = collider.radius;

        if (enemyTarget)
        {
            enemyAnimator = enemyTarget.GetComponentInChildren<Animator>();
            enemyPB = enemyTarget.GetComponent<CharacterBehaviour>();
        }

        if(isSniperEnemy)
        {
            animator.SetInteger("State", (int) ANIMATIONSTATES.Infantry.SniperLyingFlat);
        }

        //added to make sure start coroutines will complete without problems
        while (!Constants.BeginPressed){
            yield return new WaitForSeconds(0.1f);
        }

        // An inspector-set ShootMode alerts the character as soon as the begin press arrives,
        // through Panic for infantry and PanicInVehicle for vehicles.
        if (ShootMode && !IsVehicleEnemy)
        {
            Panic();
        }
        
        if (ShootMode && IsVehicleEnemy)
        {
            PanicInVehicle();
        }

        if (emptyCollider)
        {
            emptyCollider.SetActive(true);
        }
    }

    /// <summary>
    /// Each enable subscribes one handler and OnDisable removes the one chosen by the same
    /// IsVehicleEnemy test, so that flag should not change while the object is enabled.
    /// </summary>
    void OnEnable()
    {
        PlayerScript.OnGameOver += gameOver;
        if (!IsVehicleEnemy)
        {
            HudScript.PlayerFire += Panic;
        }
        else
        {
            HudScript.PlayerFire += PanicInVehicle;
        }
    }

    void OnDisable()
    {
        PlayerScript.OnGameOver -= gameOver;

        if (!IsVehicleEnemy)
        {
            HudScript.PlayerFire -= Panic;
        }
        else
        {
            HudScript.PlayerFire -= PanicInVehicle;
        }
    }

    /// <summary>
    /// Used before the begin press: after 1 s, while the object is active and both canShoot and
    /// ShootMode hold, it turns toward ShootingTarget or the player. Each step lerps only once per
    /// 0.5 s with factor deltaTime*10, about 0.17 at 60 fps, so the turn closes roughly a sixth of
    /// the remaining angle per half second.
    /// </summary>
    IEnumerator StartLookAtTargetForShootMode()
    {
      
       
            yield return new WaitForSeconds(1.0f);
       	
       	while(gameObject && gameObject.activeInHierarchy && canShoot && ShootMode)
       	{
       	
               if (ShootingTarget)
               {
                   Quaternion targetRotation =
                       Quaternion.LookRotation(ShootingTarget.transform.position - transform.position);

               float rotThreshold = 1.0f;
               // Only the yaw of the current and wanted rotations is compared, and turning stops
               // within 1 degree.
               while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) >
                      rotThreshold)
               {
                   targetRotation = Quaternion.LookRotation(ShootingTarget.transform.position - transform.position);
                   transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10.0f);
		   yield return new WaitForSeconds(0.5f);	
                   }

               }
               else
               {
                   Quaternion targetRotation =
                       Quaternion.LookRotation(playerScript.transform.position - transform.position);

               float rotThreshold = 1.0f;
               while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) >
                      rotThreshold)
               {
                   targetRotation = Quaternion.LookRotation(playerScript.transform.position - transform.position);
                   if (isOnlyYrotation)
                   {
                       transform.eulerAngles = Vector3.Lerp(transform.eulerAngles,
                   new Vector3(transform.eulerAngles.x, targetRotation.eulerAngles.y, transform.eulerAngles.z), Time.deltaTime * 10.0f);
                       // Forces local pitch and roll to zero after the yaw lerp.
                       transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
                   }
                   else
                   {
                       transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10.0f);
                   }

                   yield return new WaitForSeconds(0.5f);
                 	 	}
               }

               yield return new WaitForSeconds(0.5f);
       	}

    }

    /// <summary>
    /// Per-frame waypoint driver; any exception inside is logged and ends that frame's work.
    /// </summary>
    void Update()
    {
        try
        {
            // Keeps the agent's speed matched to the animation's root motion; skipped when the
            // frame time is zero to avoid dividing by it.
            if (animator && animator.enabled && agent != null && Time.deltaTime > 0.0f)
            {
                ////in order to adjust difference in speed between enemy and player we need to adjust the agent speed to match animator speed. 
                agent.speed = Vector3.Magnitude((animator.deltaPosition / Time.deltaTime) * speedOffsetPlayer);
            }

            // After game over, switchState sets IDLE and stops shooting on each frame.
            if (Constants.isGameOver){
                switchState();
            }

            if (DontStartWithoutBeginPress)
            {
                // Before the begin press, and on every frame for vehicle enemies, only the
                // shoot-mode turning coroutine is started, once per frame while ShootMode and
                // canShoot hold, and the route is not advanced.
                if (!Constants.BeginPressed || IsVehicleEnemy)
                {
                    if (ShootMode && canShoot)
                    {
                        StartCoroutine("StartLookAtTargetForShootMode");
                    }
                    return;
                }
            }


            if (followMovingTarget)
            {
                DestSet = false;
            }

            AttackDelayTimer += Time.deltaTime;

          
               // The wait at the current point counts up here; nothing moves until counter reaches
               // TCount.
               counter += Time.deltaTime;
                if (counter >= TCount)
                {
                    // Wraps an out-of-range index, for example after the route array was replaced
                    // by a shorter one in panicWithDelay.
                    if (index >= TargetPoints.Length || index < 0)
                    {
                        index = 0;
                    }
                    currentTarget = TargetPoints[index].transform;
                    // Farther than distThreshold means still walking: setDest is called once, then
                    // DestSet blocks repeats until arrival.
                    if (Vector3.Distance(transform.position, currentTarget.position) > distThreshold)
                    {
                        if (!DestSet)
                        {
                            setDest();
                        }
                    }
                    else
                    {
                        // Runs before the index moves on, so switchState reads the Point just
                        // reached through currentTarget.
                        switchState();
                        if (loop)
                        {
                            index++;
                            // With 3 points, index 2 becomes 3 and then 3 % 3 = 0, so the route
                            // starts over.
                            index %= TargetPoints.Length;
                        }
                        else
                        {
                            // On a non-looping route the index stays on the last point, so after
                            // each stay time the character is still within the threshold and
                            // switchState runs again there.
                            if (index < TargetPoints.Length - 1)
                            {
                                index++;
                            }
                        }
                        // Lets setDest run for the next point once its wait is over.
                        DestSet = false;
                    }
                }

        }
        catch (Exception x)
        {
            Debug.Log(x);
        }
    }

    /// <summary>
    /// Counts RunAfterShootTime in 1 s steps, then stops shooting and calls Panic again; with
    /// ExecutedOnce cleared and canShoot false, panicWithDelay takes the PanicPoint branch if one
    /// is set.
    /// </summary>
    IEnumerator StartRunAfterShootTimer()
    {
        float Timer = 0f;
        while (Timer < RunAfterShootTime)
        {
            yield return new WaitForSeconds(1.0f);
            Timer += 1f;
        }

                canShoot = false;
                ExecutedOnce = false;
                Panic();             
    }

    /// <summary>
    /// Ends the current wait so the next Update heads on.
    /// </summary>
    void StopPointAnim()
    {
        counter = TCount;
    }

    /// <summary>
    /// Runs once per second while isShooting holds and the game is not over. Random.Range(1, 100)
    /// on ints returns 1 to 99, so 74 of 99 values (about 75%) count as a hit.
    /// </summary>
    IEnumerator fire()
    {
        while (isShooting && !Constants.isGameOver)
        {
            // A carried weapon or body that has been detached ends the firing loop.
            if (CarryItem && CarryItem.transform.parent == null)
            {
                yield return null;
                break;
            }

            if (UnityEngine.Random.Range(1, 100) < 75)
            {
                if (ShootingTarget)
                {
                    DamageManager targetDM = ShootingTarget.GetComponent<DamageManager>();
                    // A dead shooter deals no damage, but the loop keeps running until isShooting
                    // is cleared or the coroutine is stopped.
                    if (GetComponent<DamageManager>().hp > 0)
                    {
                        targetDM.ApplyDamage((int) shootDamage, ShootingTarget.transform.position);
                    }
                    // A target with no health left stops both shooting and later alerts that need
                    // canShoot.
                    if (targetDM.hp <= 0)
                    {
                        isShooting = false;
                        canShoot = false;
                    }
                }
                else
                {
                    if (GetComponent<DamageManager>().hp > 0)
                    {
                        playerScript.DamageHealth(shootDamage);
                    }

                    if (playerScript.playerCurrentHealth <= 0f)
                    {
                        isShooting = false;
                        canShoot = false;
                    }
                }
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Pitch is drawn from 0.5 to 1.5 and volume is 0.25 times it, so 0.125 to 0.375; the flash
    /// scales to zero over 0.02*pitch seconds in ping-pong, and onMuzzleComplete hides it after 0.5
    /// s.
    /// </summary>
    private void animateMuzzle()
    {
        float picthFactor = UnityEngine.Random.Range(0.5f, 1.5f);
        this.MuzzleFlash.SetActive(true);
        this.MuzzleFlash.transform.localScale = MuzzleScale;
        if (fireSound != null)
        {
            fireSound.pitch = picthFactor;
            fireSound.Play();
            fireSound.volume = 0.25f * picthFactor;
        }

        LeanTween.cancel(this.MuzzleFlash);
        LeanTween.scale(this.MuzzleFlash, Vector3.zero, (0.02f) * picthFactor).setLoopPingPong();
        Invoke("onMuzzleComplete", 0.5f);
    }

    /// <summary>
    /// Moves the trail 100 units per second along its own forward until the coroutine is stopped; a
    /// destroyed trail just makes it idle each frame.
    /// </summary>
    IEnumerator moveForward(GameObject trail)
    {
        float speed = 100;
        while (true)
        {
            if (trail)
            {
                trail.transform.Translate(trail.transform.forward * speed * Time.deltaTime, Space.World);
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Puts a living shooter back into its aiming pose after the flash, using MGBossFire, ShootUp
    /// or AIM as the flags choose.
    /// </summary>
    void onMuzzleComplete()
    {
        this.MuzzleFlash.SetActive(false);
        if (damageManager.hp > 0)
        {
            if (!AimUp)
            {
                if (isBoss2)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MGBossFire);
                }
                else
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.AIM);
                }
            }
            else
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ShootUp);
            }
        }
    }

    /// <summary>
    /// Needs enemyTarget with a CharacterBehaviour, whose references Start cached.
    /// </summary>
    void stopTargetMovement()
    {
        enemyAnimator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SCARED);
        enemyPB.disableNavmeshAgent();
    }

    /// <summary>
    /// Update rewrites agent.speed from the animator every frame while the animator is enabled, so
    /// this zero holds only as long as that sync is skipped.
    /// </summary>
    public void disableNavmeshAgent()
    {
        agent.speed = 0;
    }

    /// <summary>
    /// Starts the walk to currentTarget: it restores offset and collider, picks the walking
    /// animation from NextPoint, sets the agent destination and marks DestSet.
    /// </summary>
    void setDest()
    {
    
         
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.SILLYLAUGH);
        }

        // A dead character never sets a destination, so Update keeps calling here while DestSet
        // stays false.
        if (damageManager.hp <= 0)
        {
            return;
        }
        if (agent && AdjustOffsetWhileSitting)
        {
            agent.baseOffset = initialOffset;
        }

        // Once the attack delay has passed, enemyTarget must carry a Point, because its
        // ArrivePointAnim chooses the walk below.
        if (enemyTarget && AttackDelayTimer > AttackAfterTime)
        {
            NextPoint = enemyTarget.GetComponent<Point>();
        }
        else
        {
            NextPoint = TargetPoints[index];
        }

        collider.center = new Vector3(collider.center.x, collider.center.y, DefColliderPosZ);
        collider.radius = DefColliderRadius;

        // In shoot mode the character stops firing and runs to the next point, whatever that
        // point's arrival animation is.
        if (ShootMode)
        {
            isShooting = false;
            StopCoroutine("fire");
            animator.SetInteger("State", (int) ANIMATIONSTATES.Infantry.MALERUN);
            
            
        }
        else
        {
            if (damageManager.hp > 0)
            {
                // Maps the Point's arrival transition to the animator state of the same role; an
                // unlisted value leaves the current state playing while the agent moves.
                if (NextPoint.ArrivePointAnim == Point.Transition.MALEWALK)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MALEWALK);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.MALERUN)
                {
                    animator.SetInteger("State", (int) ANIMATIONSTATES.Infantry.MALERUN);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.FEMALEWALK)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.FEMALEWALK);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.FEMALERUN)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.FEMALERUN);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.FREAKOUT)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.FREAKOUT);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.BriefCaseWalk)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BriefCaseWalk);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.SNEAK)
                {
                    // The SNEAK walk uses its own capsule centre z and radius until the next
                    // setDest restores the defaults.
                    float height = 0.26f;
                    collider.center = new Vector3(collider.center.x, collider.center.y, height);
                    collider.radius = 0.3f;

                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SNEAK);
                }

                else if (NextPoint.ArrivePointAnim == Point.Transition.CAUTIOUSWALK)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.CAUTIOUSWALK);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.CLIMBING)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.CLIMBING);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.DRAGBODY)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DRAGBODY);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.FATMANWALK)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.FATMANWALK);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.THIEFWALK)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.THIEFWALK);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.WALKONROPE)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.WALKONROPE);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.DRUNKWALK)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DrunkWalk);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.HoldUpGun)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HoldUpGun);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.AlertWalkRadioGuy)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.AlertWalkRadioGuy);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.WalkRadioGuy)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.WalkRadioGuy);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.RunRadioGuy)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.RunRadioGuy);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.MGBossWalk)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MGBossWalk);
                }
                else if (NextPoint.ArrivePointAnim == Point.Transition.MGBossCrouchWalk)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MGBossCrouchWalk);
                }
            }

        }

        // The destination always comes from currentTarget, even when NextPoint was taken from
        // enemyTarget; a disabled agent still gets DestSet, so it will not be asked again until
        // arrival or panic.
        if (agent.enabled) agent.SetDestination(currentTarget.position);
        DestSet = true;
    }

    /// <summary>
    /// Handles arrival at a point: sets IDLE, starts turning to the point's facing, reloads TCount
    /// from the point's stay time and restarts the wait, then either shoots or schedules the
    /// point's pose.
    /// </summary>
    void switchState()
    {
        // During game over only the IDLE state and the shooting flags are touched; no route state
        // changes.
        if (Constants.isGameOver){
            if (animator.GetInteger("State") != (int)ANIMATIONSTATES.Infantry.IDLE)
            animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.IDLE);
            isShooting = false;
            canShoot = false;
            return;
        }
        if (damageManager.hp > 0)
        {

            NextPoint = currentTarget.GetComponent<Point>();
            animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.IDLE);
            StartCoroutine("LookForward");
            if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()){
            StartCoroutine("LookForward");
            }
            // counter = 0 starts a fresh wait of stayTime seconds at this point.
            TCount = NextPoint.stayTime;
            counter = 0;

            if (ShootMode && ShootPointGO)
            {
                // With a shoot-point route, firing lasts exactly this point's stay time before
                // moving on.
                StartCoroutine(ShootTargetCoroutine(true,TCount));
            }
            else if (ShootMode && !ShootPointGO)
            {
                // Without a shoot-point route, firing is not stopped here; it continues until
                // setDest or the fire loop's own checks end it.
                StartCoroutine(ShootTargetCoroutine(false, 0));
            }
            else if (NextPoint.PlayAnimation != Point.Anim.IDLE)
            {
                // Non-IDLE poses are applied 0.01 s later by switchAfterDelay, after the IDLE set
                // above.
                Invoke("switchAfterDelay", 0.01f);
                StartCoroutine("LookForward");
            }
        }
    }

    /// <summary>
    /// Starts shooting in place without a route, as PanicInVehicle needs: aiming pose, fire loop,
    /// aim turning and, if set, the run timer.
    /// </summary>
    void ShootTarget()
    {
        if (damageManager.hp > 0)
        {
            if (!AimUp)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.AIM);
            }
            else
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ShootUp);
            }

            if(SoundManager.GetInstance()) {
            }

            isShooting = true;
            StartCoroutine("fire");
            StartCoroutine("LookAtTarget");
            if (canRunAfterShoot)
            { StartCoroutine(StartRunAfterShootTimer()); }
        }
    }

    /// <summary>
    /// Starts firing only when the Point's PlayAnimation is a shooting pose; the pose itself is
    /// applied by the scheduled switchAfterDelay.
    /// </summary>
    IEnumerator ShootTargetCoroutine(bool shouldStopFiring, float time)
    {
        yield return new WaitForSeconds(0.01f);
        if (damageManager.hp > 0)
        {
            Invoke("switchAfterDelay", 0.01f);
            if (getIShootingAnimation())
            {
                if (SoundManager.GetInstance())
                {
                }

                isShooting = true;
                StartCoroutine("fire");
                StartCoroutine("LookAtTarget");
                if (canRunAfterShoot && !hasStartedTimer)
                {
                    hasStartedTimer = true;
                    StartCoroutine(StartRunAfterShootTimer());
                }
                
                // Stopping by name works because fire and LookAtTarget were started by name;
                // isShooting stays true until setDest clears it on the next walk.
                if (shouldStopFiring)
                {
                    yield return new WaitForSeconds(time);
                    StopCoroutine("fire");
                    StopCoroutine("LookAtTarget");

                }
            }
        }
        yield return null;

    }

    /// <summary>
    /// True for any of seven shooting poses; this is the test that decides whether a shoot-mode
    /// point actually fires.
    /// </summary>
    bool getIShootingAnimation()
    {
        if (NextPoint.PlayAnimation == Point.Anim.ShootUp || NextPoint.PlayAnimation == Point.Anim.AIM ||
            NextPoint.PlayAnimation == Point.Anim.StandingFireSniper || NextPoint.PlayAnimation == Point.Anim.Boss1Fire ||
            NextPoint.PlayAnimation == Point.Anim.MGBoss2Fire || NextPoint.PlayAnimation == Point.Anim.Boss3PistolFire || NextPoint.PlayAnimation == Point.Anim.SniperUpwardsFire)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Applies NextPoint.PlayAnimation as an animator state and resets counter so the stay time
    /// counts from the moment the pose starts. Point.Anim and Infantry names do not always match
    /// (DRUNKWALK is not here but MGBoss2Fire maps to MGBossFire, DancingWithBottleOnHead to
    /// DanceWithBottle), so new values must be added to both branches by hand. A value with no
    /// branch keeps IDLE.
    /// </summary>
    void switchAfterDelay()
    {
        if (damageManager.hp > 0f)
        {
            if (NextPoint.PlayAnimation == Point.Anim.ARGUE)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ARGUE);
                StartCoroutine("LookForward");
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.ANGRYMODE)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ANGRYMODE);
                StartCoroutine("LookForward");
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.WAVE)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.WAVE);
                StartCoroutine("LookForward");
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.POINT)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.POINT);
                StartCoroutine("LookForward");
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.TALK)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.TALK);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SHRUG)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SHRUG);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.BriefCasePick)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BriefCasePick);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.HandShake)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HandShake);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.DUCKDUEFEAR)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DUCKDUEFEAR);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.DANCE)
            {
                StartCoroutine("LookForward");
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DANCE);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.HITREACTION)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HITREACTION);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.HOSTAGE)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HOSTAGE);
                counter = 0;
                if (SoundManager.GetInstance())
                {
                    SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_KEEPING_HOSTAGE);
                }
            }
            else if (NextPoint.PlayAnimation == Point.Anim.HOSTAGEREACTION)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HOSTAGEREACTION);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.DUCK)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DUCK);
                StartCoroutine("LookForward");
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.CONVERSATION)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.CONVERSATION);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.LOCKPICK)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.LOCKPICK);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SCARED)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SCARED);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.GolfShot && damageManager.hp > 0)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.GolfShot);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SIT)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SIT);
                if (AdjustOffsetWhileSitting)
                {
                    // Raises or lowers the agent model for sitting; setDest undoes it before the
                    // next walk.
                    agent.baseOffset = offsetValue;
                }
                StartCoroutine("LookForward");
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.BOMBPLANT)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BOMBPLANT);
                if (isBombPlanter)
                {
                    // The call is scheduled by method name, so renaming activateBomb breaks it
                    // silently at runtime.
                    Invoke("activateBomb", 4.0f);
                }
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.CHECKMAKEUP)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.CHECKMAKEUP);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.TAKECOVER)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.TAKECOVER);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.HIDE)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HIDE);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.KISS)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.KISS);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.TAKELIFT)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.TAKELIFT);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.LOOKAROUND)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.LOOKAROUND);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.STAB)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.STAB);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.IDLEWITHGUN)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.IDLEWITHGUN);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.DEADBODY && LMC.g_enemyUnitsRemaining > 0)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEADBODY);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.IDLELOOKAROUND)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.IDLELOOKAROUND);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.AIM && damageManager.hp > 0)
            {
                if (!AimUp)
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.AIM);
                }
                else
                {
                    animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ShootUp);
                }

                if (SoundManager.GetInstance())
                {
                }

                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SHOOT)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SHOOT);
                if (SoundManager.GetInstance())
                {
                }
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.FEMALEAIM)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.FEMALEAIM);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.HandsBehindHeadHostage)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HandsBehindHeadHostage);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.ZOMBIEEATING)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ZombieEating);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SitAndFire)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SitAndFire);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SitAndReload)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SitAndReload);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.HoldingBottle)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.HoldingBottle);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.DancingWithBottleOnHead)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DanceWithBottle);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.BottleOnHead)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BottleBalancingOnHead);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.DrinkingStill)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DrinkingStill);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.BottleHitReaction)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.GettingShotAtBottleReaction);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.ThrowBottle)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ThrowingBottle);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.DrinkingBottle)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DrinkingBottle);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.MakeTorch)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MakeTorch);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.PourBottle)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.PourBottle);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.Dance1)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.Dance1);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.Dance2)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.Dance2);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.Dance3)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.Dance3);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.CrouchIdle)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.CrouchIdle);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.EnemyReload)
            {
                // Needs enemySoundsManager, because this call has no null check.
                enemySoundsManager.PlayEnemyAlertSound();
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.EnemyReload);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.ShootUp)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.ShootUp);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.IdleRadioGuy)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.IdleRadioGuy);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.WalkieTalkieRadioGuy)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.WalkieTalkieRadioGuy);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.StandingFireSniper)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.StandingFireSniper);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SittingAimSniper)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SittingAimSniper);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.PointingGun)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.PointingGun);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.MG42Fire)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MG42Fire);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.MG42SitOn)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MG42SitOn);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.Boss1Fire)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.Boss1Fire);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.MGBoss2Fire)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MGBossFire);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.MGBoss2Idle)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.MGBossIdle);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SniperLyingFlat)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SniperLyingFlat);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.Boss3PistolFire)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.Boss3PistolFire);
                counter = 0;
            }
            else if (NextPoint.PlayAnimation == Point.Anim.SniperUpwardsFire)
            {
                animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.SniperUpwardsFire);
                counter = 0;
            }
        }
    }

    /// <summary>
    /// While canShoot and ShootMode hold, it turns every frame toward ShootingTarget or the player
    /// until within 1 degree of yaw, then rechecks every 0.5 s. counter is held at 0 during each
    /// turn so the point's wait does not run out mid-turn.
    /// </summary>
    IEnumerator LookAtTarget()
    {
       
            while (canShoot && ShootMode)
            {
                if (ShootingTarget)
                {
                    Quaternion targetRotation =
                        Quaternion.LookRotation(ShootingTarget.transform.position - transform.position);

                float rotThreshold = 1.0f;
                // The wanted rotation is recomputed each frame, so a moving target is tracked
                // until the yaw gap falls below 1 degree.
                while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) >
                       rotThreshold)
                {
                    targetRotation = Quaternion.LookRotation(ShootingTarget.transform.position - transform.position);
                    counter = 0;
                    transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10.0f);
                    yield return null;

                    }

                }
                else
                {
                    Quaternion targetRotation =
                        Quaternion.LookRotation(playerScript.transform.position - transform.position);

                float rotThreshold = 1.0f;
                while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) >
                       rotThreshold)
                {
                    targetRotation = Quaternion.LookRotation(playerScript.transform.position - transform.position);
                    counter = 0;
                    if (isOnlyYrotation)
                    {
                        transform.eulerAngles = Vector3.Lerp(transform.eulerAngles,
                    new Vector3(transform.eulerAngles.x, targetRotation.eulerAngles.y, transform.eulerAngles.z), Time.deltaTime * 10.0f);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10.0f);
                    }

                    yield return null;
                 	 	}
                }

                yield return new WaitForSeconds(0.5f);
            }
    }

    /// <summary>
    /// Turns once, a frame at a time, toward enemyTarget's position or else toward the facing of
    /// NextPoint (or PanicPoint while panicking), and stops early as soon as isShooting is set.
    /// counter is kept at 0 while turning.
    /// </summary>
    IEnumerator LookForward()
    {
       
            if (enemyTarget)
            {
                Quaternion targetRotation =
                    Quaternion.LookRotation(enemyTarget.transform.position - transform.position);

                float rotThreshold = 1.0f;
                while (!isShooting &&
                       Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) >
                       rotThreshold)
                {
                    targetRotation = Quaternion.LookRotation(enemyTarget.transform.position - transform.position);
                    counter = 0;
                    transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10.0f);
                    yield return null;
                }
            }
            else
            {
                Quaternion targetRotation;
                if (!panic)
                {
                    // Without enemyTarget, NextPoint must be set; PanicPoint must be set whenever
                    // panic is true.
                    targetRotation = Quaternion.LookRotation(NextPoint.transform.forward);
                }
                else
                {
                    targetRotation = Quaternion.LookRotation(PanicPoint.transform.forward);
                }

                float rotThreshold = 1.0f;
                while (!isShooting &&
                       Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) >
                       rotThreshold)
                {
                    if (!panic)
                    {
                        targetRotation = Quaternion.LookRotation(NextPoint.transform.forward);
                    }
                    else
                    {
                        targetRotation = Quaternion.LookRotation(PanicPoint.transform.forward);
                    }

                    counter = 0;
                    transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10.0f);
                    yield return null;
                }
            }

            yield return null;
       
    }

    /// <summary>
    /// After 1 s, lerps enemyTarget's rotation toward this character with factor deltaTime*2, about
    /// 0.03 per frame at 60 fps, a fifth of the rate used by the other turning coroutines.
    /// </summary>
    IEnumerator FaceAttacker()
    {
       
            if (enemyTarget)
            {
                yield return new WaitForSeconds(1.0f);
                Quaternion targetRotation =
                    Quaternion.LookRotation(transform.position - enemyTarget.transform.position);

                float rotThreshold = 1.0f;
                while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
                {
                    targetRotation = Quaternion.LookRotation(transform.position - enemyTarget.transform.position);
                    counter = 0;
                    enemyTarget.transform.rotation = Quaternion.Lerp(enemyTarget.transform.rotation, targetRotation,
                        Time.deltaTime * 2.0f);
                    yield return null;
                }
            }
    }

    /// <summary>
    /// Also the PlayerFire handler for infantry: it sets the global alert flag and fills the HUD
    /// alert bar on every call, while the route change inside panicWithDelay happens at most once
    /// because of ExecutedOnce.
    /// </summary>
    public void Panic()
    {
        Constants.EnemyAlerted = true;
        if (shouldPanicWithDelay)
        {
        
                Invoke("panicWithDelay", 1.0f);
         
        }
        else
        {
            panicWithDelay();
        }
        
        
            // Needs GameManager.Instance and its hudScript to exist.
            GameManager.Instance.hudScript.FillAlertBarOnPanic();
    }

    /// <summary>
    /// Chooses between shooting and fleeing. With canShoot and a ShootPoint it prepares the
    /// shooting route; otherwise, with a PanicPoint, it prepares the flight. Either branch sets
    /// ExecutedOnce, so later calls do nothing until StartRunAfterShootTimer clears it.
    /// </summary>
    void panicWithDelay()
    {
        try
        {
            if (!isThief || (isThief && snatched))
            {
                if (isSniperEnemy)
                {
                    LineRenderer lr = GetComponentInChildren<LineRenderer>();
                    lr.enabled = true;
                }
                
                if (canShoot && !ExecutedOnce && ShootPoint != null)
                {
                    
                    //Handle transition
                    enemySoundsManager.PlayEnemyAlertSound();

                    if (SoundManager.GetInstance())
                    {
                        SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
                        SoundManager.GetInstance().Play(SoundManager.Sound.PANIC_BG);
                    }



                    if (!ShootPointGO)
                    {

                        ShootMode = true;
                        ExecutedOnce = true;
                        counter = TCount;
                        DestSet = false;
                        // The ShootPoint replaces the last route slot and the index jumps to it:
                        // with 4 points, slot 3 is overwritten and counter = TCount sends the
                        // character there on the next Update. An empty route still throws at the
                        // assignment, and the catch logs it.
                        index = TargetPoints.Length - 1;
                        if (index < 0)
                        {
                            index = 0;
                        }

                        TargetPoints[index] = ShootPoint;
                    }
                    else
                    {
                        if (ShootPointGO != null)
                        {
                            TargetPoints = null;
                            // The whole route is replaced by the shoot-point children, so the
                            // original points are dropped.
                            TargetPoints = ShootPointGO.GetComponentsInChildren<Point>();
                        }

                        if (!isRadioGuy)
                        {
                            ShootMode = true;
                        }
                        
                        // Zero stay time means the next Update passes counter >= TCount at once.
                        counter = TCount = 0;
                        ExecutedOnce = true;
                        DestSet = false;
                        if (index >= TargetPoints.Length || index < 0)
                        {
                            index = 0;
                        }

                        currentTarget = TargetPoints[index].transform;
                        // index is reset to 0 after currentTarget is set, and Update reloads
                        // currentTarget from the index, so the new route starts at its first
                        // child.
                        index = 0;
                    }
                }
                else if (PanicPoint != null && !ExecutedOnce)
                {

                    //Handle transition
                    if (enemySoundsManager){
                        enemySoundsManager.PlayEnemyAlertSound();
                    }
                    if (SoundManager.GetInstance())
                    {
                        SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
                        SoundManager.GetInstance().Play(SoundManager.Sound.PANIC_BG);
                    }

                    isShooting = false;
                    canShoot = false;
                    ShootMode = false; //false means enemy start running
                    panic = true;
                    ExecutedOnce = true;
                    counter = TCount;
                    DestSet = false;
                    // Same last-slot replacement as the shooting branch, but with PanicPoint; with
                    // ShootMode cleared, setDest uses the Point's own arrival animation for the
                    // flight.
                    index = TargetPoints.Length - 1;
                    if (index < 0)
                    {
                        index = 0;
                    }

                    TargetPoints[index] = PanicPoint;

                    // An optional UsePanicPath component on the same object takes over the panic
                    // path when present.
                    UsePanicPath panicPath = GetComponent<UsePanicPath>();
                    if (panicPath)
                    {
                        panicPath.startPanicPathBehaviour();
                    }
                }
            }
        }
        catch (Exception x)
        {
            Debug.Log(x);
        }
    }

    /// <summary>
    /// Plays a one-off reaction for 1.5 s, then goes back to the previous state. It also makes
    /// every later Panic wait 1 s, so the reaction can finish first.
    /// </summary>
    public void PlayReactionAnim(ANIMATIONSTATES.Infantry anim)
    {

        shouldPanicWithDelay = true;

        int prevState = animator.GetInteger("State");
        animator.SetInteger("State", (int)anim);
        StartCoroutine(setAnimatorStat(prevState));
    }

    IEnumerator setAnimatorStat(int anim)
    {
        yield return new WaitForSeconds(1.5f);
        // A character interrupted while reloading re-runs switchState instead, which restarts its
        // wait at the current point.
        if (anim == (int)ANIMATIONSTATES.Infantry.EnemyReload)
        {
            switchState();
        }
        else
        {
            animator.SetInteger("State", anim);
        }
    }

    /// <summary>
    /// Forces the next Update to leave the current point at once and re-path to the current index.
    /// </summary>
    public void GoTowardsRide()
    {
        if (RideStoppingPoint)
        {
            DestSet = false;
            rideArrived = true;
            counter = TCount;
        }
    }

    /// <summary>
    /// Vehicle version of Panic: it acts only once and only when canShoot is set, and shoots in
    /// place through ShootTarget instead of changing a route.
    /// </summary>
    public void PanicInVehicle()
    {
        if (canShoot && !ExecutedOnce)
        {
            ShootMode = true;
            ExecutedOnce = true;
            counter = TCount;
            DestSet = false;
            if (canShoot)
            {
                ShootTarget();
            }
        }
    }

    /// <summary>
    /// Subscribed to PlayerScript.OnGameOver; it needs enemySoundsManager to be present.
    /// </summary>
    public void gameOver()
    {
        enemySoundsManager.PlayEnemyTauntDialogueSound();
    }

}
