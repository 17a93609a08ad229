/*
 * Drives one enemy or civilian character. Start finds the level handler, player, head collider and
 * HUD, then seeds health. onSpawn copies spawn data and, depending on the level's mission type,
 * starts a movement coroutine: either walk toward the player and open fire within stop distance,
 * or head for an exit point. StartBehaviour and StaticBehaviourCoRoutine instead chase an assigned
 * target, or wander among Targets, checking every half second. setDamage is the shared entry for
 * all hits: it lowers health, updates the bar, and on a lethal hit clears isAlive, stops movement,
 * plays a death animation and raises static and instance events. Coroutines are started and
 * stopped by string name, so renaming one silently breaks the matching StopCoroutine calls.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Vehicles.Car;

public class EnemyScript : MonoBehaviour
{
	/// <summary>
	/// When set, setDamage subtracts health only for sticky bullets; any other hit leaves health
	/// unchanged.
	/// </summary>
	public bool isRobotEnemy;
	public SkinnedMeshRenderer currentMeshState;

	public bool isDriver;
	/// <summary>
	/// Set through SetIsHeadShot; playDeathAnimation uses it to choose between the head-shot and
	/// body death animation sets.
	/// </summary>
	bool isHeadShot;

	public bool isBiker;
	public bool DisableColForBoat;
	/// <summary>
	/// When false, a dying biker's Animator is switched to the bike death state.
	/// </summary>
	public bool isBikerHasRagDoll;
	public GameObject bike;
	public WheelEffects bikeSteeringWheel;

	Sniper3DEnemyHandler enemyhandler;
	/// <summary>
	/// Copied from the level handler in Start; setDamage subtracts the remaining unit count from it
	/// to number each kill in the analytics event.
	/// </summary>
	int TotalEnemiesInLevel;

	/// <summary>
	/// Bounds for distanceOffset. The int overload of Random.Range excludes the upper bound, so the
	/// offset is a whole number from 1 to 9.
	/// </summary>
	const int MIN_RAND_STOP = 1;
	const int MAX_RAND_STOP = 10;

	/// <summary>
	/// Random extra distance added to myData.stopDistance in SADmoveToTargetNavMesh. For example,
	/// stopDistance 15 plus offset 4 means firing starts once the player is 19 units away or
	/// closer.
	/// </summary>
	float distanceOffset;
	public bool IsCop;


	/// <summary>
	/// Overwritten from spawn data in onSpawn; used as the divisor for the health bar fraction and
	/// as the damage dealt by DieAfter.
	/// </summary>
	public float MAX_HEALTH;

	public float currentHealth;
	public Canon gun;
	public  GameObject healthBar;
	public float rotationSpeed;
	public GameObject target;

	public Transform[] Targets;
	public bool targetIsMoving;

	[Range(0.0f, 1.0f)]
	public float BikeDownForceMultiplier = 1;

	/// <summary>
	/// Cleared on death by setDamage or playDeathAnimation. The chase, static and exit coroutines
	/// poll it to end their loops, and StartFiringRoutine checks it once before firing.
	/// </summary>
	private bool isAlive = true;
	public bool IsAlive = true;
	public float targetDistanceThreshold = 4f;

	Bullet        hitBullet         ;
	PlayerScript  playerScript      ;
	/// <summary>
	/// Set when firing actually begins; the stand-and-deliver loops read it so they do not start
	/// firing a second time.
	/// </summary>
	bool          isFiring          = false;
	/// <summary>
	/// Optional NavMeshAgent. When null, the enemy moves by changing its transform directly instead
	/// of navigating.
	/// </summary>
	NavMeshAgent  self              ;
	float         distance          ;
	RaycastHit    hit               ;
	/// <summary>
	/// Per-spawn stats filled by onSpawn through copyValues; its health value is the one setDamage
	/// reduces.
	/// </summary>
	protected EnemyDO     myData            = new EnemyDO ();
	public Transform firePosition;
	public GameObject MuzzleFlash;
	public GameObject fireComponent;
	public GameObject Head;

	/// <summary>
	/// Rest scale of the muzzle flash, captured once. It is restored before each flash because
	/// animateMuzzle tweens the scale to zero.
	/// </summary>
	Vector3 MuzzleScale;
	public AudioSource deathSound;
	HudScript hud;

	
	/// <summary>
	/// Raised with this enemy as the argument on a lethal hit, right after the static
	/// OnEnemyKilled.
	/// </summary>
	public event Action<EnemyScript> OnEnemyDead;

	public bool isRayCastFire;

	private Transform exitTransform;
	/// <summary>
	/// In point A to B missions, coming within this many units of the target counts as leaving the
	/// level.
	/// </summary>
	const float EXIT_DISTANCE_OFFSET = 5;

	public ModelAnimatorScript animScript;

	#region Delegates
	/// <summary>
	/// These events are static, so each listener hears about every instance; setDamage, PABRecycle
	/// and the target-reach code raise them.
	/// </summary>
	public static event Action OnEnemyKilled;
	public static event Action OnEnemyExit;
	public static event Action OnCivilianKilled;
	/// <summary>
	/// After its first raise in setDamage, this event is replaced by an empty delegate, which drops
	/// every current subscriber.
	/// </summary>
	public static event Action OnDriverKilled;
	public static event Action OnStaticTargetReached;
	#endregion

	public float walkThreshold = 10f;
	public float runThreshold = 20f;

	public bool shouldAnimateRunAutomatically = true;

	public bool IsDead { get; set; }

	public bool deathAnimFix;
	public bool isSoldier;
	public AudioSource[] randomSoldierSounds;
	public float behaviourStartDelay;

	/// <summary>
	/// Flips between -1 and 1 each frame in SADmoveToTargetSimple, nudging the transform by
	/// ±0.000001 units.
	/// </summary>
	private float offsetForShake = -1;

	//CRITTER DATA
	public bool isCivilian;
	//CRITTER DATA END

	private bool started;
	private Vector3 lastPos;
	private float pDistance;
	public bool isVehical;
	public bool dontPlayDeathAnimation;
	public bool makeParentNull = true;

	/// <summary>
	/// Static, so it is shared by every instance. Each Start resets it to false, and any vehicle
	/// enemy's death sets it to true.
	/// </summary>
	public static bool StopAllCars = false;

	/// <summary>
	/// Runs as a coroutine so the HUD lookup and health reset can wait until the end of the first
	/// frame. Any child BoxCollider whose name contains "head" (case-insensitive) is renamed and
	/// stored as Head; if several match, the last one wins.
	/// </summary>
	IEnumerator Start() {
		enemyhandler = FindObjectOfType<Sniper3DEnemyHandler> ();
		if (enemyhandler) {
			TotalEnemiesInLevel = enemyhandler.totalEnemies;
		}
		// onSpawn may already have set self; only whichever of the two initializers runs first
		// looks up the agent and player.
		if (self == null) {
			self    = gameObject.GetComponent<NavMeshAgent>();
			playerScript  = FindObjectOfType<PlayerScript>();
			if (MuzzleFlash != null) {
				MuzzleScale = MuzzleFlash.transform.localScale;
			}
		}

		StopAllCars = false;

		BoxCollider[] colliders = this.GetComponentsInChildren<BoxCollider>();
		foreach(BoxCollider col in colliders) {
			if (col.name.ToLower().Contains("head")) {
				col.name = "Head";
				Head = col.gameObject;
				if (this is EnemySoldierScript) {
					((EnemySoldierScript)this).HeadArea = col.gameObject;	
				}
			}
		}

		isAlive = true;
		isFiring = false;

		if(Head!=null)
		Head.SetActive(true);

		yield return new WaitForEndOfFrame ();
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
		if (self != null) {
			distanceOffset = UnityEngine.Random.Range(MIN_RAND_STOP, MAX_RAND_STOP);
		}

		// Health is reset from MAX_HEALTH, so if onSpawn ran earlier in this frame, its spawn
		// health is kept.
		myData.health = MAX_HEALTH;
		currentHealth = myData.health;
	}

	/// <summary>
	/// Polls every 0.1 s until the begin flag is set, then starts firing only if the gameplay
	/// tutorial is done and the selected level is not 2.
	/// </summary>
	IEnumerator WaitOnBeginButton(){
		while (!Constants.BeginPressed) {
			yield return new WaitForSeconds(0.1f);
		}
		if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()&&Constants.Selected_Level!=2)
			startFiring();
	}

	void Update(){
	}


	/// <summary>
	/// With a target, the agent heads for it. If targetIsMoving is set, it re-aims every 0.5 s
	/// until within targetDistanceThreshold; it then stops, plays the attack animation, deals 1000
	/// damage to a living EnemyScript target and raises OnStaticTargetReached. Without a target, it
	/// repeatedly picks a random entry of Targets, walks there and pauses 1 to 4 seconds on
	/// arrival.
	/// </summary>
	public IEnumerator StartBehaviour(){
		started = true;
		yield return new WaitForSeconds (behaviourStartDelay);
		if (self != null) {
			if (target != null && self.enabled) {
				// A target that is not moving gets this single SetDestination, and the coroutine
				// then ends.
				self.SetDestination (target.transform.position);
				if (targetIsMoving) {
					while (isAlive) {
						yield return new WaitForSeconds (0.5f);
						if (!isAlive)
							break;
						if (Vector3.Distance (transform.position, target.transform.position) > targetDistanceThreshold)
							self.SetDestination (target.transform.position);
						else {
							self.Stop ();
							EnemyScript en = target.GetComponent<EnemyScript>();
							if(en!=null) {
								if(en.isAlive==true) {
									shouldAnimateRunAutomatically=false;
									ModelAnimatorScript anim = GetComponent<ModelAnimatorScript>();
									anim.playAnim(ANIMSTATES.Infantry.ATTACK); 
									yield return new WaitForSeconds(0.5f);
									// The damage goes through setDamage, so the target runs
									// through the normal death path and raises its own events.
									en.setDamage(1000, target.transform.position);
									yield return new WaitForSeconds(0.5f);
									shouldAnimateRunAutomatically=true;
								}
							}
							if (OnStaticTargetReached != null)
								OnStaticTargetReached ();
							break;
						}
					}
				}
			} else {
				// An empty Targets array leaves the enemy idle. Random.Range(0, Length) picks an
				// index from 0 to Length-1.
				if (Targets.Length > 0) {
					Transform _target = Targets[UnityEngine.Random.Range(0,Targets.Length)];
					while (IsAlive) {
						yield return new WaitForSeconds (0.5f);
						if (!isAlive)
							break;
						if (Vector3.Distance (transform.position, _target.position) > targetDistanceThreshold)
							self.SetDestination (_target.position);
						else {
							
							self.Stop ();
							yield return new WaitForSeconds (UnityEngine.Random.Range (1f, 4f));
							_target =  Targets[UnityEngine.Random.Range(0,Targets.Length)];
						}
					}
				}
			}

		}
	}

	public void StartStaticBehaviour(){
		// Started by name; only a coroutine started with a string can be stopped by StopCoroutine
		// using that same string.
		StartCoroutine ("StaticBehaviourCoRoutine");	
	}

	/// <summary>
	/// Same reach check as StartBehaviour but without moving: after behaviourStartDelay, it checks
	/// every 0.5 s whether the target is in range, then damages the target and raises
	/// OnStaticTargetReached once.
	/// </summary>
	IEnumerator StaticBehaviourCoRoutine(){
		yield return new WaitForSeconds (behaviourStartDelay);
		if (target != null) {
			while (isAlive) {
				yield return new WaitForSeconds (0.5f);
				if (!isAlive)
					break;

				if (Vector3.Distance (transform.position, target.transform.position) <= targetDistanceThreshold)
				{
					EnemyScript en = target.GetComponent<EnemyScript>();
					if(en!=null) {
						if(en.isAlive==true) {
									en.setDamage(1000, target.transform.position);
							}
					}
					if (OnStaticTargetReached != null)
						OnStaticTargetReached ();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Resets this enemy for a new spawn: counts the spawn, copies stats, re-enables the collider
	/// and head, and starts the movement coroutine that matches the mission type.
	/// </summary>
	public void onSpawn(EnemyDO pData, Transform exitTransform){
		Constants.totalSpawn++;
		myData.copyValues(pData);

		// Runs only if Start has not yet looked up the agent; in this path the target is the
		// object tagged Player.
		if (self == null) {
			self    = gameObject.GetComponent<NavMeshAgent>();
			target 			= GameObject.FindGameObjectWithTag("Player");
			playerScript 	= target.GetComponent<PlayerScript>();
			if (MuzzleFlash != null) {
				MuzzleScale = MuzzleFlash.transform.localScale;
			}
		}
			
		// Taking MAX_HEALTH from spawn data makes the health bar fraction relative to this spawn's
		// starting health.
		MAX_HEALTH = myData.health;

		if (self != null)	self.speed  = myData.moveSpeed;

		isAlive           = true;
		isFiring          = false;

		GetComponent<Collider> ().enabled = true;

		if(Head!=null)
			Head.SetActive(true);
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();

		// With no current level data, or a mission type other than these two, no movement
		// coroutine starts.
		if(LMC.currentLevelData!=null)
			switch(LMC.currentLevelData.missionType){
			case LevelData.MissionType.StandAndDeliver:
				if (self != null) {
					self.enabled = true;
					self.stoppingDistance = 0;
					distanceOffset = UnityEngine.Random.Range(MIN_RAND_STOP, MAX_RAND_STOP);
					self.SetDestination (target.transform.position);
					StartCoroutine ("SADmoveToTargetNavMesh");
				}
				else {
					transform.LookAt (target.transform);
					StartCoroutine ("SADmoveToTargetSimple");
				}
				break;
			case LevelData.MissionType.PointAtoB:
				if (self != null) {
					self.enabled = true;
					self.stoppingDistance = 0;
					StartCoroutine ("PABmoveToTargetNavMesh");
				}
				else {
					StartCoroutine ("PABmoveToTargetSimple");
				}
				break;

			}
		if (isSoldier) {
			// Range(0, 100) yields 0 to 99, so only 81 to 99 play a sound, a 19% chance.
			int r = UnityEngine.Random.Range(0,100);
			if(r > 80) {
				Methods.playSound(randomSoldierSounds[UnityEngine.Random.Range(0, randomSoldierSounds.Length)]);
			}
		}
	}

	/// <summary>
	/// Each frame while not firing, compares the distance to the player with stopDistance plus
	/// distanceOffset. Inside that range the agent stops and fire begins; outside it, the
	/// destination follows the player. If the player dies or gameplay ends while firing, it stops
	/// firing and ends itself.
	/// </summary>
	private IEnumerator SADmoveToTargetNavMesh() {
		while (true) {
			yield return new WaitForEndOfFrame ();
			if (target != null) {
				if (!playerScript.isPlayerDead() && !LMC.gameplayOver) {
					if (!isFiring) {
						distance = Vector3.Distance (target.transform.position, transform.position);
						if (distance <= (myData.stopDistance + distanceOffset)) {
							if(!isFiring) {
								self.Stop();
								startFiring (); 
							}
						} else {
							self.destination = target.transform.position;
						}
					}
				} else {
					if (isFiring) {
						stopFiring ();
						if (self != null) self.Stop ();
						StopCoroutine ("SADmoveToTargetNavMesh");
					}
				}
			}
			yield return Methods._sync(this);
		}
	}

	/// <summary>
	/// True when the agent is within stoppingDistance of its destination and either still has a
	/// path or has zero velocity.
	/// </summary>
	protected bool pathComplete() {
		if ( Vector3.Distance (self.destination, self.transform.position) <= self.stoppingDistance) {
			if (self.hasPath || self.velocity.sqrMagnitude == 0f) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Agent-free version: turns toward the player with Slerp and moves forward at moveSpeed until
	/// within stopDistance, with no random offset. It then faces the player and starts firing.
	/// </summary>
	private IEnumerator SADmoveToTargetSimple() {
		while (true) {
			yield return new WaitForEndOfFrame ();
			offsetForShake *= -1;
			transform.Translate(offsetForShake * 0.000001f,0f,0f);
			if (target != null) {
				if (!playerScript.isPlayerDead() && !LMC.gameplayOver) {
					distance = Vector3.Distance (target.transform.position, transform.position);
					if (distance > myData.stopDistance) {
						transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
						transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;
					}
					else {
						if (!isFiring) {
							transform.LookAt (target.transform.position);
							startFiring ();
						}
					}
				} else {
					if (isFiring) {
						stopFiring ();
						StopCoroutine ("SADmoveToTargetSimple");
					}
				}
			}
			yield return Methods._sync(this);
		}
	}

	/// <summary>
	/// Follows the target until within EXIT_DISTANCE_OFFSET, then counts an exit. Distance is
	/// measured after the check, so each test uses the previous pass's value. The loop also ends if
	/// the player dies, this enemy dies or gameplay ends; either way, the agent is stopped
	/// afterwards.
	/// </summary>
	private IEnumerator PABmoveToTargetNavMesh() {
		float distance = Vector3.Distance (transform.position, target.transform.position);
		while (!playerScript.isPlayerDead() && isAlive && !LMC.gameplayOver) {
			yield return new WaitForEndOfFrame ();
			self.destination = target.transform.position;
			if (distance <= EXIT_DISTANCE_OFFSET) {
				PABRecycle ();
				break;
			}
			distance = Vector3.Distance (transform.position, target.transform.position);
			yield return Methods._sync(this);
		}

		//After loop broke
		self.Stop ();
	}


	/// <summary>
	/// Same exit logic as the NavMesh variant, but with Slerp turning and direct forward movement.
	/// </summary>
	private IEnumerator PABmoveToTargetSimple() {
		float distance = Vector3.Distance (transform.position, target.transform.position);
		while (!playerScript.isPlayerDead() && isAlive && !LMC.gameplayOver) {
				yield return new WaitForEndOfFrame ();
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
				transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;
			if (distance <= EXIT_DISTANCE_OFFSET) {
				PABRecycle ();
				break;
			}
			distance = Vector3.Distance (transform.position, target.transform.position);
				yield return Methods._sync(this);
			}
	}
	private void stopFiring(){

	}

	private void startFiring(){
		StartCoroutine("StartFiringRoutine");	
	}

	/// <summary>
	/// At a selected level of 4 or lower, the enemy holds fire until the player's first bullet.
	/// isAlive is checked after the wait, so an enemy killed while waiting never fires.
	/// </summary>
	IEnumerator StartFiringRoutine(){
		if(Constants.Selected_Level <= 4){
			while(!Constants.IsFirstBulletFired){
				yield return new WaitForEndOfFrame();
			}
		}
		if(isAlive){
			OnStartingFire();
			isFiring = true;
			StartCoroutine("startFire");
		}
	}

	void OnTriggerEnter(Collider collider){
	}

	/// <summary>
	/// Counts an exit by raising OnEnemyExit and lowering the scene unit count; it does not disable
	/// or move the object.
	/// </summary>
	private void PABRecycle(){
		if (OnEnemyExit != null)
			OnEnemyExit ();

		LMC.totalEnemyUnitsInScene --;
	}

	/// <summary>
	/// Only civilians and machine characters get a bar update. The x scale becomes the health
	/// fraction; for example, 30 of 120 health gives 0.25. At zero or below, setDamage hides the
	/// bar instead.
	/// </summary>
	private void updateHealthBar(){
		if (myData.health > 0f) {
			if (isCivilian || (GetComponent<CharacterBehaviour>() && GetComponent<CharacterBehaviour>().isMachine))
			{
				float health = myData.health/MAX_HEALTH;
			
				if(healthBar){
					Vector3 healtBarScale = healthBar.transform.localScale;
					healthBar.transform.localScale = new Vector3(health, healtBarScale.y, healtBarScale.z);
				}
			}
			
		}
	}

	/// <summary>
	/// Detaches the carried item and adds a Rigidbody so that physics drops it.
	/// </summary>
	private void DropCarryItem()
	{
		if (GetComponent<CharacterBehaviour>())
		{
			GameObject CarryItem = GetComponent<CharacterBehaviour>().CarryItem;
				
			if (CarryItem)
			{
				CarryItem.transform.parent = null;
				CarryItem.AddComponent<Rigidbody>();
			}
		}
	}
	/// <summary>
	/// Returns true when a hit brings a non-civilian to zero health or below. It returns false for
	/// hits on an already-dead character, for non-lethal hits, and for civilians even when they are
	/// killed. Sticky bullets delay the bar update, item drop and death animation by a few seconds.
	/// </summary>
	public bool setDamage(float damage, Vector3 lookPoint, bool isBulletSticky = false){
		if (myData.health <= 0.0f) {
			currentHealth = myData.health;
			return false;
		}

		// Robot enemies lose health only to sticky bullets; other hits still refresh the bar and
		// return false.
		if (isRobotEnemy && isBulletSticky)
			myData.health -= damage;
		else  if (!isRobotEnemy){
			
				myData.health -= damage;
		}
		currentHealth = myData.health;
		if (isBulletSticky)
			Invoke ("updateHealthBar", 2);
		else
			updateHealthBar ();


		if(myData.health <= 0){
			if (healthBar) {
				healthBar.transform.parent.gameObject.SetActive(false);
			}
			if (isBulletSticky)
				Invoke ("DropCarryItem", 4);
			else
				Invoke ("DropCarryItem", 1.5f);

			if(isCivilian){
				 if(Head!=null)
				 Head.SetActive(false);
				// A sticky hit leaves isAlive set until the delayed playDeathAnimation clears it
				// two seconds later.
				if (!isBulletSticky)
					isAlive = false;
				transform.GetComponent<Collider>().enabled = false;
				stopFiring();
				if(isBulletSticky)
					Invoke("stopMovement",2f);
				else
					stopMovement();
				if(self != null && !isBulletSticky) self.enabled = false;
				if(isBulletSticky)
					Invoke("playDeathAnimation",2f);
				else
					playDeathAnimation();

				if (OnCivilianKilled != null){
					Constants.CivillianWasCop = IsCop;
					OnCivilianKilled();	
				} 

				return false;
			}

			if (GetComponent<CharacterBehaviour>() && GetComponent<CharacterBehaviour>().isKillerWithBody)
				Invoke ("makeDeadBodyFall", 1);

			//IF ISN'T DEAD
			if (isAlive) {
				if (isVehical || GetComponent<CharacterBehaviour>()) {
					LMC.g_enemyUnitsRemaining--;
					// With 5 enemies in the level and 3 remaining after the decrement, the event
					// name for level 3 is "Mission3:EnemyKilled2".
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":EnemyKilled" + (TotalEnemiesInLevel - LMC.g_enemyUnitsRemaining));
				}

				if (LMC.currentLevelData && LMC.currentLevelData.missionType == LevelData.MissionType.PointAtoB) {
					LMC.totalEnemyUnitsInScene--;
					Debug.Log("Death Recycle : " + LMC.totalEnemyUnitsInScene);
				}
				if (Head != null)
					Head.SetActive(false);

				isAlive = false;
				transform.GetComponent<Collider>().enabled = false;
				stopFiring ();
				Invoke("stopMovement", 2);
				stopMovement();
				if(self != null) self.enabled = false;
				if (isVehical) {
					StopAllCars = true;
					MeshRenderer[] _meshs = this.GetComponentsInChildren<MeshRenderer> ();
					foreach (MeshRenderer _mesh in _meshs) {
						_mesh.material.color = Color.grey;
					}
				}

				// The death animation plays here only while at least one enemy unit remains after
				// this kill's decrement.
				if (LMC.g_enemyUnitsRemaining >= 1){
					
						
					if(isBulletSticky){
						Invoke("playDeathAnimation", 2);

					}
					else
						playDeathAnimation();
				}
				if(OnEnemyKilled != null)
					OnEnemyKilled();
				if(OnEnemyDead != null){
					OnEnemyDead(this);
				}
				if(isDriver) {
					if(OnDriverKilled != null){
						OnDriverKilled();
						OnDriverKilled = () => {};
						
					}	
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Detaches the dead body object and sets its Animator State to the lying-down value; setDamage
	/// schedules this one second after death for characters flagged isKillerWithBody.
	/// </summary>
	public void makeDeadBodyFall()
	{
		GameObject DeadBody = GetComponent<CharacterBehaviour>().deadBody;
		DeadBody.transform.parent = null;
		DeadBody.GetComponentInChildren<Animator>().SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEADBODYLYINGDOWN);
	}

	/// <summary>
	/// Stops, by the same string names, whichever movement coroutine onSpawn would pick for the
	/// current mission type.
	/// </summary>
	private void stopMovement(){
		if (LMC.currentLevelData != null)
			switch (LMC.currentLevelData.missionType) {
			case LevelData.MissionType.StandAndDeliver:
				if (self != null) {
					StopCoroutine ("SADmoveToTargetNavMesh");
				} else {
					StopCoroutine ("SADmoveToTargetSimple");
				}
				break;
			case LevelData.MissionType.PointAtoB:
				if (self != null) {
					StopCoroutine ("PABmoveToTargetNavMesh");
				} else {
					StopCoroutine ("PABmoveToTargetSimple");
				}
				break;

			}
	}

	private IEnumerator recycleSelf(){
		yield return new WaitForSeconds(myData.recycleDelay);
	}

	private int _stateBeforeHit = 1;
	/// <summary>
	/// Saves the Animator's current State integer, switches to the hit state, and restores the
	/// saved value one second later.
	/// </summary>
	public virtual void playHitAnimation(){
		Animator anim = this.GetComponentInChildren<Animator>();
		_stateBeforeHit = anim.GetInteger("State");
		anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BULLETHITEFFECT);
		Invoke("restoreNormalStateAfterHit",1f);
	}

	void restoreNormalStateAfterHit() {
		Animator anim = this.GetComponentInChildren<Animator>();
		anim.SetInteger("State", _stateBeforeHit);
	}

	public virtual void setColoredExplosionPosition(Vector3 pos){}

	/// <summary>
	/// Random.Range(1, 5) yields 1 to 4, so each of the four states has an equal chance and the
	/// default case never runs.
	/// </summary>
	void PlayHeadShotDeathAnimation()
	{
		int randomNumber = UnityEngine.Random.Range(1, 5);
		Animator anim = this.GetComponentInChildren<Animator>();

		switch (randomNumber)
		{
		case 4:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMFROMHEADSHOT);
			break;
		case 3:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFLYBACK);
			break;
		case 2:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACK);
			break;
		case 1:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACKHEADSHOT);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Same 1 to 4 draw as the head-shot set, but choosing among a different group of four death
	/// states.
	/// </summary>
	void PlayBodyDeathAnimation()
	{
		int randomNumber = UnityEngine.Random.Range(1, 5);
		Animator anim = this.GetComponentInChildren<Animator>();

		switch (randomNumber)
		{
		case 4:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATH);
			break;
		case 3:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMFROMHEADSHOT);
			break;
		case 2:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACK);
			break;
		case 1:
			anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACKHEADSHOT);
			break;
		default:
			break;
		}
	}

	public void SetIsHeadShot(bool headShot)
	{
		isHeadShot = headShot;
	}

	/// <summary>
	/// Marks the character dead and detaches it from its parent when makeParentNull is set. For
	/// bikers, it tips the bike to 70 degrees on Z, then disables the bike's controller and AI and
	/// frees its Rigidbody. Finally, unless dontPlayDeathAnimation is set or there is no Animator,
	/// it picks the head-shot or body death set according to isHeadShot.
	/// </summary>
	public virtual void playDeathAnimation(){
		isAlive = false;
		Animator anim = this.GetComponentInChildren<Animator>();

		if (isBiker)
		{
			if(makeParentNull)
				gameObject.transform.SetParent(null);

			if (bike != null) {
				
				CarController bikeController = bike.GetComponentInParent<CarController>();
				bikeSteeringWheel.BikeSteering = null;
				
				if(bike){
					// The duration is divided by the time scale; at a timeScale of 0.5, the tween
					// is given 0.2 s.
					LeanTween.rotateZ (bike, 70, 0.1f/Time.timeScale).setOnComplete(delegate() {
						if(bikeController){
							bikeController.MaxSpeed    = 0;

							bikeController.GetComponent<CarAIControl>().enabled = false;
							bikeController.enabled = false;
							
							bikeController.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
							bikeController.GetComponent<Rigidbody>().drag = 10 * BikeDownForceMultiplier;
							bikeController.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * 100000000000);
							bikeController.GetComponent<Rigidbody>().AddRelativeForce(bikeController.transform.forward * 100000 * BikeDownForceMultiplier,ForceMode.Force);
						}
					});
				}
			}
			if(!isBikerHasRagDoll && anim) {
				anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BIKEDEATH); //Dead and on bike
			}
		}
		else {
			if(makeParentNull)
				gameObject.transform.parent = null;
		}
		Invoke("delayedHitImpactSound",2.5f);

		if(!dontPlayDeathAnimation && anim)
		{
			if (isHeadShot)
			{
				PlayHeadShotDeathAnimation();
			}
			else
			{
				PlayBodyDeathAnimation();
			}
		}
		// Boat riders lose their body and head colliders at once, and their Rigidbody changes
		// after one second.
		if (DisableColForBoat)
		{
			GetComponent<CapsuleCollider>().enabled = false;
			Head.GetComponent<BoxCollider> ().enabled = false;
			StartCoroutine("disableColAfterDelay");
		}
	}

	IEnumerator disableColAfterDelay()
	{
		yield return new WaitForSeconds(1f);
		// The complement of FreezePositionY sets every other constraint flag, so the body can only
		// move along Y, under gravity.
		GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().useGravity = true;
	}

	private void delayedHitImpactSound(){
	}

	/// <summary>
	/// Fires every myData.fireRate seconds until the player dies. Without raycasting, every shot
	/// damages the player. With it, a shot damages the player only if a ray from the fire position
	/// along fireComponent's forward axis hits an object tagged Player within 1.5 times
	/// stopDistance, for example 30 units for a stop distance of 20.
	/// </summary>
	private IEnumerator startFire(){
		while(!playerScript.isPlayerDead()){
			Vector3 firePos = ((firePosition == null)?this.transform.position:firePosition.position);
			OnGunFired ();
			if (!isRayCastFire) {
				 playerScript.setDamage (myData.fireDamage);
			} else {
				if (Physics.Raycast (firePos, fireComponent.transform.forward, out hit, myData.stopDistance * 1.5f)) {
					if (hit.transform.tag.Equals ("Player")) {
						playerScript.setDamage (myData.fireDamage);
					}
				}


				Debug.DrawRay (firePos, fireComponent.transform.forward * (myData.stopDistance * 1.5f), Color.yellow);
			}


			yield return new WaitForSeconds(myData.fireRate);
		}
	}

	/// <summary>
	/// Unless disableFireEffect is set, turns the enemy toward the player and flashes the muzzle on
	/// each shot.
	/// </summary>
	public virtual void OnGunFired(){
		//Enemy Gun Effect Management : Trigger
		if (!disableFireEffect) {
			Vector3 targetPos = new Vector3 (playerScript.transform.position.x,playerScript.transform.position.y, playerScript.transform.position.z);
			transform.LookAt (targetPos);

			if (MuzzleFlash != null) {
					animateMuzzle ();
			}
		}
	}

	public virtual void OnStartingFire(){
	}

	public bool disableFireEffect = false;

	/// <summary>
	/// Shows the flash at its saved scale and shrinks it to zero over 0.1 s; onMuzzleComplete then
	/// hides it.
	/// </summary>
	void animateMuzzle()
	{
		MuzzleFlash.SetActive (true);

		MuzzleFlash.transform.localScale = this.MuzzleScale;
		LeanTween.scale(MuzzleFlash, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
	}

	void onMuzzleComplete()
	{
		MuzzleFlash.SetActive (false);

	}

	public GameObject getTarget(){
		return target;
	}

	/// <summary>
	/// Makes this enemy die after so many seconds
	/// </summary>
	/// <param name="DieAfterSeconds">Die after seconds.</param>
	int DieAfterSeconds;
	/// <summary>
	/// The delay is stored in a field because this string-named StartCoroutine call passes no
	/// argument. DieAfterTime then deals MAX_HEALTH damage.
	/// </summary>
	public void DieAfter(int DieAfterSeconds)
	{
		this.DieAfterSeconds = DieAfterSeconds;
		StartCoroutine("DieAfterTime");
	}

	IEnumerator DieAfterTime()
	{
		yield return new WaitForSeconds(DieAfterSeconds);
		MouseLook player = FindObjectOfType<MouseLook>();
		// Health of exactly zero passes this check, but setDamage returns immediately for zero or
		// lower health.
		if (myData.health >= 0.0f) {
			setDamage (MAX_HEALTH, player.transform.position);
		}
	}

	/// <summary>
	/// Lets other classes raise the static OnStaticTargetReached, since C# only allows an event to
	/// be invoked inside its declaring class.
	/// </summary>
	public void OnStaticTargetReachedLocal ()
	{
		if(OnStaticTargetReached != null)
			OnStaticTargetReached();
	}
}
