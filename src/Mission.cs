/*
 * Builds a mission at runtime: Start calls InitLevel, before the first frame's updates.
 * InitLevel spawns the player at its spawn point and hands the resulting PlayerScript, root object
 * and input controller to the enemy handler, the tutorial and the game manager. It then spawns one
 * enemy per configured MissionEnemy entry and copies that entry's flags and target references onto
 * the spawned enemy's components. Spawned enemies are kept in EnemiesArray in the same order as
 * the configuration.
 */
using System;
using UnityEngine;

public class Mission : MonoBehaviour {

  /// <summary>
  /// Each entry yields exactly one spawned enemy, and an empty array spawns none.
  /// </summary>
  public MissionEnemy[] enemies;

  public GameObject playerPrefab;
  public Transform playerSpawnPoint;
    public Sniper3DEnemyHandler sniper3dEnemyHandler;

	/// <summary>
	/// Filled by InitLevel, so index i holds the enemy spawned from enemies[i].
	/// </summary>
	[HideInInspector]
	public GameObject[] EnemiesArray;
    private TutorialActivator tutorialActivator;
    void Start(){
        InitLevel();
    }
	
	void Update () {
   
	}

    public void InitLevel()
    {
      // Instantiate player
      GameObject tempPlayer = Instantiate(playerPrefab, playerSpawnPoint.position, playerSpawnPoint.rotation) as GameObject;

      // Set player instance for enemies
      PlayerScript player = tempPlayer.GetComponent<PlayerScript>();

      // Vehicle prefabs may carry the PlayerScript on a separate player object referenced by
      // VehicleSoundsManager rather than on the spawned root.
      VehicleSoundsManager playerVehicle = tempPlayer.GetComponentInChildren<VehicleSoundsManager>();

      // The vehicle fallback is used only when the root has no PlayerScript; if neither is found,
      // the handler receives null.
      if (playerVehicle && player == null)
      {
          player = playerVehicle.player.GetComponent<PlayerScript>();
      }

      if (sniper3dEnemyHandler != null)
      {
          sniper3dEnemyHandler.player = player;
      }
      else
      {
          Debug.LogError("Mission # " + Constants.Selected_Level + " sniper3dEnemyHandler not assigned");
      }

      GameManager gm = GameManager.Instance;
      tutorialActivator = gm.GetComponent<TutorialActivator>();
      // The tutorial receives the spawned root object, which for a vehicle prefab is the vehicle
      // rather than the player object.
      tutorialActivator.Player = tempPlayer;

        if (gm != null)
        {
            FPSInputController input = tempPlayer.GetComponent<FPSInputController>();
            
            // The manager's existing controller is kept when the spawned root has no
            // FPSInputController.
            if (input != null)
            {
                gm.InputController = input;
            }
        }

      // Create the enemies
      EnemiesArray = new GameObject[enemies.Length];
      // The counter tracks the foreach position, so the third entry is stored at index 2.
      int counter = 0;
      foreach (MissionEnemy enemy in enemies)
      {
        GameObject tempEnemy = Instantiate(enemy.enemyPrefab, enemy.spawnPoint.position, enemy.spawnPoint.rotation) as GameObject;
        EnemiesArray[counter] = tempEnemy;
        // Every enemy prefab must carry CharacterBehaviour, DamageManager and BodyPropManager,
        // because these lookups are used without null checks.
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().AimUp = enemy.AimUp;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().canRunAfterShoot = enemy.canRunAfterShoot;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().canShoot = enemy.canShoot;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().ShootMode = enemy.ShootMode;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().isShooting = enemy.isShooting;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().isCivilian = enemy.Iscivilian;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().isRadioGuy = enemy.isRadioGuy;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().isBoss2 = enemy.IsBoss2;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().should_not_panic_if_activated = enemy.shouldNotPanicIfActivated;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().IsVehicleEnemy = enemy.IsVehicleEnemy;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().IsBoss = enemy.IsBoss;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().followMovingTarget = enemy.FollowMovingTarget;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().isSniperEnemy = enemy.isSniper;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().isOnlyYrotation = enemy.IsOnlyYRotation;
        EnemiesArray[counter].GetComponent<CharacterBehaviour>().panic = enemy.Panic;
        EnemiesArray[counter].GetComponent<DamageManager>().isMachinegunOperator = enemy.isMachineGunOperator;
        EnemiesArray[counter].GetComponent<DamageManager>().isSpecialEnemy = enemy.isSpecialEnemy;
        EnemiesArray[counter].GetComponent<BodyPropManager>().isArmoredEnemy = enemy.isArmoredEnemy;
        EnemiesArray[counter].GetComponent<BodyPropManager>().isHelemtedEnemy = enemy.isHelemtedEnemy;

        // Without a shootObject, the prefab's own ShootingTarget stays in place.
        if (enemy.shootObject != null)
        {
          EnemiesArray[counter].GetComponent<CharacterBehaviour>().ShootingTarget = enemy.shootObject;
        }
        counter++;
        CharacterBehaviour character = tempEnemy.GetComponent<CharacterBehaviour>();

        if (character != null)
        {
          // TargetGO is assigned even when enemyTargets is null, clearing any prefab value.
          character.TargetGO       = enemy.enemyTargets;
          // A shootingPoint is ignored unless shootingTargets is set as well; if targets are set
          // but no point is given, the targets are still applied and an error is logged.
          if (enemy.shootingTargets != null)
          {
            character.ShootPointGO = enemy.shootingTargets;
            if (enemy.shootingPoint != null)
            {
              character.ShootPoint= enemy.shootingPoint;
            }
            else
            {
              Debug.LogError("Mission # " + Constants.Selected_Level + " shooting point for shooting targets not assigned");
            }
          }
        }
      }
    }

    /// <summary>
    /// Serializable so the list can be edited per mission in the inspector; InitLevel copies each
    /// flag onto the spawned enemy's matching component field.
    /// </summary>
    [Serializable]
    public class MissionEnemy
    {
      /// <summary>
      /// Only a label for the entry, since InitLevel never reads it.
      /// </summary>
      public string name;
      public GameObject enemyPrefab;
      public Transform spawnPoint;
      public GameObject enemyTargets;
      public Transform shootObject;
      public GameObject shootingTargets;
      public Point shootingPoint;
      public bool canRunAfterShoot;
      public bool canShoot;
      public bool ShootMode;
      public bool isShooting;
      public bool AimUp;
      public bool Iscivilian;
        public bool isRadioGuy;
      public bool IsBoss2;
      public bool shouldNotPanicIfActivated;
      public bool IsVehicleEnemy;
      public bool IsBoss;
      public bool FollowMovingTarget;
      public bool IsOnlyYRotation;
      public bool Panic;
      public bool isSniper;
      public bool isMachineGunOperator;
      public bool isSpecialEnemy;
      public bool isHelemtedEnemy;
      public bool isArmoredEnemy;
    }
}
