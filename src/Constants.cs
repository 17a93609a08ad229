/*
 * Holds the game's shared state as static fields and constants, which keep their values across
 * scene loads because nothing here is tied to a scene object. Gameplay code reads and writes these
 * fields directly; reset clears the per-level subset and resetMultiplayerStats the match subset,
 * while every other field keeps its value until something assigns it. The helpers fall into four
 * groups: angle maths, coin and cash wrappers over ServerPreference and PreferenceManager, text
 * animation coroutines that must run on a caller's MonoBehaviour, and analytics strings sent to
 * GAManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Infantry animation states are numbered from 1, so no named state has the value 0, which is the
/// default of an enum field that was never assigned.
/// </summary>
public class ANIMSTATES
{
    public enum Infantry
    {
        RUNNING = 1,
        FIRE = 2,
        DEATH = 3,
        IDLE = 4,
        WALKING = 5,
        WAVING = 6,
        WAVING2 = 7,
        ATTACK = 8
    }
}

/// <summary>
/// Every member is static and shared by all scenes, so a value written in one scene is still there
/// in the next unless reset or resetMultiplayerStats clears it.
/// </summary>
public class Constants
{
    public static string CampaignleaderboardKey = "YOUR_CAMPAIGN_LEADERBOARD_ID";               // Campaign mode leaderboard Key.
    public static string PVPleaderboardKey = "YOUR_PVP_LEADERBOARD_ID";                         // PVP mode leaderboard Key.

    public static string Player1Name = "Player1";                                               // Player name.
    public static string Player2Name;                                                           // Player 2 name.
    public static int Player1Rank;
    public static int Player2Rank;

    public const int Total_Boss_Levels = 4;
    public const int LEVELS_IN_BUILD = 25;
    public const int Max_Levels = 25;
    public const int HasteUpgradeGemsCost = 12;

    public static bool isUpgradeNeeded = false;
    public static bool isPhotonConnected = false;
    /// <summary>
    /// AS_BulletHiter uses this as the base damage of a player's shot before range falloff; it
    /// starts at 0, so shots deal no damage until something assigns it.
    /// </summary>
    public static int BulletDamage = 0;

    public static int MatchNumber = 0;                                                          // Completed number of match.
    public static int MatchesWon = 0;                                                           // Number of matches won.
    public static int MatchesLost = 0;                                                          // Number of matches lost.
    public static int MatchTotalKills = 0;                                                      // Total kills over the matches.
    public static bool isDraw = false;
    public static bool isMultiplayerMode = false;
    public static bool isMultiplayerAdLoadCalled = false;
    public static bool isBotMode = false;
    public static bool EnemyAlerted = false;
    public static bool IsBotKillShotActive = false;
    public static bool pvpTutorialPlaying = false;
    public static bool EnergyRefillTutorialPlaying = false;
    public static bool bossTutorialPlaying = false;
    public static bool IsFirstBulletFired = false;
    public static string Player1GunName;
    public static string Player2GunName;
    /// <summary>
    /// While true, AS_BulletHiter ignores a worn helmet or body armor; reset turns it back off.
    /// </summary>
    public static bool isArmorPiercingOn = false;
    public static bool isInZoomMode = false;
    public static bool isPlayingReloadingProcess = false;
    public static bool isStabalized = false;
    public static bool isUpgradeTutorialInProgress = false;
    public static bool isCivilianDied = false;
    public static int SelectedGunInStore = 0;
    public static bool canZoom = true;
    public static float slowmoScale = 1.0f;
    public static int gunCounter = -1;
    public static bool isTimeUp = false;
    public static bool LevelFail = false;

    public enum Android_Scene
    {
        SPLASH, MENU, LOADING, STORE, GAMEPLAY, LEVELFAILCOMPLETE
    }

    public static int ShouldRateUsShow = 0;
    public static int ENV_ID = 0;               // Environment ID selected from the menu
    public static string ENV_TAG = "Preloaded"; // tag for fetching from asset-bundle for a specific environment
    public static bool slowmoOn = false;

    //Android Firing rate.

    //automatic : AirGunRate1
    //burstmode : AirGunRate2
    //fullyAutomatic : AirGunRate3
    //fastburst : AirGunRate4

    //Android Bullet Attack Type

    //fullmetal : AirGunAttack1
    //expandablebullet : AirGunAttack2
    //tranquilizer : AirGunAttack3
    //armorpeircing : AirGunAttack4


    public static bool PlayPressed = false;
    public static bool IsLevelSelected = false;         // check if a levels is selected or not.

   
    public static bool IsMovementOverride = false;      // Check if the player is trying to move
    public static bool GotoGunshop = false;             // if player wants to go gunshop
    public static bool DoubleFoldBegin = false;
    public static bool IsKillShotDone;                  // Checks whether kill shot is done or not

    public static bool isZoomed = false;
    public static bool isOutOfGold = false;
    public static bool MissionSuccess = false;
    public static bool DontPause = false;
    public static bool IsKilledByPlayer = false;
    public static string INAPP_CURRENCY = "USD";

    /// <summary>
    /// Starts at SPLASH, matching the splash scene the game opens in.
    /// </summary>
    public static Android_Scene Current_Scene = Android_Scene.SPLASH;

    public static bool IsSpecialHunt = false; 
    public static bool KillShotActive = false;

    // special power levels

    public static int LV_AIRSTRIKE_1 = 1;
    public static int LV_AIRSTRIKE_2 = 6;
    public static int LV_AIRSTRIKE_3 = 12;

    public static bool missionEnded = false;

    public static int CurrentGun = 3;

    public static int totalSpawn = 0;

    public static string GunAttack1 = "AirGunAttack1";
    public static string GunAttack2 = "AirGunAttack2";
    public static string GunAttack3 = "AirGunAttack3";
    public static string GunAttack4 = "AirGunAttack4";
    /// <summary>
    /// Static fields are initialised in declaration order, so this picks up GunAttack1's value only
    /// because it is declared below GunAttack1; moving it above would leave it null.
    /// </summary>
    public static string currentSelectedGunAttack = GunAttack1;

    public static string GunRate1 = "AirGunRate1";
    public static string GunRate2 = "AirGunRate2";
    public static string GunRate3 = "AirGunRate3";
    public static string GunRate4 = "AirGunRate4";
    /// <summary>
    /// Depends on declaration order in the same way: it must stay below GunRate1.
    /// </summary>
    public static string currentSelectedGunRate = GunRate1;
    public static bool isMissionComplete = false;
    public static bool IsFirstTime = true;
    public static bool CashSelected = false;
    public static bool isGotHit = false;
    public static bool isAmazonBuild = false;
    public static bool BeginPressed = false;
    public static bool ZoomPressed = false;
    public static bool ZoomControllerPressed = false;
    public static bool PlayerHasFired = false;

    public static bool isFirstFire = true;

    public static bool FlyingDragonAttackStart = false;
    public static bool FireDragonAttackStart = false;

    public static bool isDeadByBite = false;

    public static int KIll_count_dragons = 0;
    public static int Total_Dragons = 0;

    //enemies
    public static int kill_count_soldier = 0;
    /// <summary>
    /// reset zeroes only the soldier, rocket, tank, copter and copCar counters; the dragon and
    /// classic, plane, drone and bomber counters keep their values across reset.
    /// </summary>
    public static int kill_count_rocket = 0;
    public static int kill_count_tank = 0;
    public static int kill_count_copter = 0;
    public static int kill_count_copCar = 0;
    // level 9 enemies
    public static int kill_count_classic1 = 0;
    public static int kill_count_classic2 = 0;
    public static int kill_count_planeMg = 0;
    public static int kill_count_planeRocket = 0;
    public static int kill_count_drone = 0;
    public static int kill_count_bomberMirage = 0;

    public static int Bullet_Fired = 0;
    public static int CashReward = 0;

    public static int HeadShots = 0;
    public static int WingShots = 0;
    public static int CurrentEpisode = 0;

    public static string Level_Message = "Dummy Message";
    public static string MissionTitle = "Dummy Title";
    public static string Objective = "Dummy objective";
    public static string Target = "Dummy Target";
    public static string Intel = "Dummy Intel";
    public static string WinMessage = "Dummy String";
    public static string FailMessage = "Dummy String";
    public static int TargetImageType = 0;
    public static int Level_XP = 0;

    public static int Selected_Level = 0;
    public static string supportingCharacter = "Dummy String";

    public static int Special_Selected_Level = 0; // boss level
    public static bool CurrentLevelRequiresSniper = true;
    public static bool MenuFromPause = false;

    public static bool CivillianWasCop = false;

    public static int RATEUS_COUNTER = 0;
    public static int SHOW_RATEUS_VALUE = 3;

    public enum Medals
    {
        BRONZE, SILVER, GOLD
    }

    public enum Bullet_Pattern
    {
        STRAIGHT, FOLLOW
    }

    public static class WeaponDamage
    {

        public const float DEFAULT = 5;
    }

    public static class SceneName
    {
        public const string Gameplay = "GameplayScene";
        public const string BossGameplay = "BossGameplayScene";
        public const string Loading = "LoadingScene";
        public const string MultiplayerLoading = "MultiplayerLoading";
        public const string Menu = "Menu";
        public const string ServerHandShake = "ServerLogin";
        public const string Environment = "EnvironmentLoader";
        public const string Environment1 = "EnvironmentLoader1";
        public const string Level = "Level";

    }

    public const string PACKAGE_NAME = "com.minolin.stickman.port.sniper";
    //Unity Tags
    public const string T_PLAYER = "Player";
    /// <summary>
    /// Tag strings must exactly match tags defined in the Unity project; getStore and getHud look
    /// objects up by T_STORE and T_HUD.
    /// </summary>
    public const string T_ENEMY = "enemy";
    public const string T_TUTORIAL_ENEMY = "TutorialEnemy";
    public const string T_ENEMY_DEAD = "dead";
    public const string T_SPAWNMANAGER = "SpawnManager";
    public const string T_STORE = "Store";
    public const string T_HUD = "Hud";

    public const string N_A_EXPLOSION = "A_Explosion";
    public const string N_MINE = "Mine";
    public const string T_ENV_LOCATOR = "EnvironmentPositionLocator";

    public static float AIRSTRIKE_DAMAGE = 0;
    public static float MINE_DAMAGE = 0;

    public const int AIR_STRIKE_BASE_DAMAGE = 30;
    public const int SPECIAL_POWER_DAMAGE_UPGRADE = 5;

    public static int totalEnemies = 0; // total enemies killed
    public static bool isGameOver = false;

    //game variables
    public static int currentCash = 0;  // for pause menu
    public static int currentCoin = 0;  // for pause menu
    public static int stageBonus = 0;  // for pause menu
    public static int killBonus = 0;  // for pause menu
    public const float CASH_REWARD_TO_XP = 0.005f;  // XP bonus when completing levels
    public static string LevelType;              // Type of current level to decide special weapon or not

    /// <summary>
    /// getStore and getHud fall back to a scene search whenever these are null.
    /// </summary>
    private static NewStoreScript store;
    private static HudScript hud;

    public const string Sound_AutoReload = "AutoReload";
    public const string Sound_AutoShot = "AutoShot";
    public const string Sound_DragonAlerted = "DragonAlerted";
    public const string Sound_DragonClaw = "DragonClaw";
    public const string Sound_DragonDie = "DragonDie";
    public const string Sound_DragonFire = "DragonFire";
    public const string Sound_DragonIdle = "DragonIdle";
    public const string Sound_DragonScream = "DragonScream";
    public const string Sound_DragonScreamFlying = "DragonScreamFlying";
    public const string Sound_SniperReload = "SniperReload";
    public const string Sound_SniperShot = "SniperShot";
    public const string Sound_GameplayBG = "GameplayBG";
    public const string Sound_GameplayBGDragon = "GameplayBGDragon";
    public const string Sound_Gun = "Gun";

    /// <summary>
    /// Four directions numbered 0 to 3, usable as array indices.
    /// </summary>
    public const int DIRECTION_FRONT = 0;
    public const int DIRECTION_BACK = 1;
    public const int DIRECTION_LEFT = 2;
    public const int DIRECTION_RIGHT = 3;

    public static bool isTutorialSpawningPaused;
    public static bool isPlayerMoving;


    /// <summary>
    /// Returns radians, not degrees, from Atan2 of the vector start to dest, measured from the
    /// positive x axis and lying between -π and π. Example: start (0,0), dest (0,1) gives π/2,
    /// about 1.571; dest (-1,0) gives π.
    /// </summary>
    public static float getAngle(Vector2 destVect, Vector2 startVect)
    {
        float deltaX = destVect.x - startVect.x;
        float deltaY = destVect.y - startVect.y;
        float angle = Mathf.Atan2(deltaY, deltaX);
        return angle;
    }
    /// <summary>
    /// Clears per-level results, the five main kill counters, the on-screen cash, coin and bonus
    /// counts, three LMC fields and the scope and armor-piercing flags. It does not touch
    /// multiplayer counters or the player's stored coins and cash.
    /// </summary>
    public static void reset()
    {
        MissionSuccess = false;
        isGameOver = false;
        isMissionComplete = false;
        EnemyAlerted = false;
        kill_count_copCar = kill_count_copter = kill_count_rocket = kill_count_soldier = kill_count_tank = 0;
        LMC.g_enemiesEscaped = 0;
        LMC.totalEnemyUnitsInScene = 0;
        LMC.gameplayOver = false;
        killBonus = 0;
        currentCash = currentCoin = 0;
        stageBonus = 0;

        isArmorPiercingOn = false;
        isInZoomMode = false;
        isStabalized = false;
    }

    /// <summary>
    /// Clears the match tallies and leaves multiplayer and bot mode off; per-level state is left to
    /// reset.
    /// </summary>
    public static void resetMultiplayerStats()
    {
        MatchNumber = 0; 
        MatchesWon = 0; 
        MatchesLost = 0; 
        MatchTotalKills = 0; 
        isMultiplayerMode = false; 
        isBotMode = false; 
        IsBotKillShotActive = false;
    }

    /// <summary>
    /// Works entirely in the 0 to 360 range, so the result is returned in that form even when
    /// negative limits were passed. Each limit test is a half-circle test: an angle counts as past
    /// min when it lies within about 180 degrees ahead of it, and as before max when within about
    /// 180 degrees behind it.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        // Example: ClampAngle(-170, -60, 60) normalises to angle 190, min 300, max 60. The min
        // test flips inverse twice, compares 10 > 120, fails, and sets angle to 300. The max test
        // compares 120 > 60, passes, and returns 300, which is -60 expressed in 0 to 360.
        angle = Mathf.Repeat(angle, 360);
        min = Mathf.Repeat(min, 360);
        max = Mathf.Repeat(max, 360);
        bool inverse = false;
        float tmin = min;
        float tangle = angle;
        if (min > 180)
        {
            inverse = !inverse;
            tmin -= 180;
        }
        if (angle > 180)
        {
            inverse = !inverse;
            tangle -= 180;
        }
        // Example within range: ClampAngle(30, -60, 60) has min 300, so inverse is set, and 30 <
        // 120 passes. Then 30 < 60 passes, and 30 is returned unchanged.
        bool result = !inverse ? tangle > tmin : tangle < tmin;
        if (!result)
            angle = min;

        inverse = false;
        tangle = angle;
        float tmax = max;
        if (angle > 180)
        {
            inverse = !inverse;
            tangle -= 180;
        }
        if (max > 180)
        {
            inverse = !inverse;
            tmax -= 180;
        }

        result = !inverse ? tangle < tmax : tangle > tmax;
        if (!result)
            angle = max;
        return angle;
    }

    /// <summary>
    /// Moves each negative input up by one turn and returns the plain absolute difference, with no
    /// wrap at 360. Example: a = -10, b = 10 gives 350 and 10, so the result is 340. Inputs below
    /// -360 remain negative after the single addition.
    /// </summary>
    public static float AngleDiff(float a, float b)
    {
        if (a < 0)
        {
            a = 360 + a;
        }
        if (b < 0)
        {
            b = 360 + b;
        }

        return Mathf.Abs(a - b);

    }

    public const int TOTAL_LEVEL_POSITIONS = 8;
    //weapon orders
    public const int TOTAL_GUNS = 12;
    /// <summary>
    /// Gun IDs here are not contiguous: they run 8 to 11 and then 20 to 23.
    /// </summary>
    public const int SG_1 = 8;
    public const int SG_2 = 9;
    public const int SG_3 = 10;
    public const int SG_4 = 11;
    public const int SG_5 = 20;
    public const int SG_6 = 21;
    public const int SG_7 = 22;
    public const int SG_8 = 23;

    public const int WEAPON_PURCHASE_CURRENCY_CASH = 1;
    public const int WEAPON_PURCHASE_CURRENCY_GOLD = 2;

    public const int ENERGY_REFILL_COST = 10;
    public const int HEALTH_REFILL_COST = 10;

    public static int levelKillPoints = 0;   //Kill count for each level

    /// <summary>
    /// Weights per kill: soldier 1, rocket 2, cop car 4, copter 10, tank SG_5, which is 20.
    /// Example: 3 soldiers and 1 tank give 3 + 20 = 23. Changing SG_5 also changes the tank weight.
    /// </summary>
    public static int getLevelKP()
    {
        return kill_count_soldier + kill_count_rocket * 2 + kill_count_copCar * 4 + kill_count_copter * 10 + kill_count_tank * SG_5;    //weighted kill count score based on gun order
    }
    /// <summary>
    /// Example: 3 soldiers and 1 tank give 30 + 365 = 395 cash.
    /// </summary>
    public static int getLevelCash()
    {
        return kill_count_soldier * 10 + kill_count_rocket * 15 + kill_count_copCar * 65 + kill_count_copter * 125 + kill_count_tank * 365;
    }

    /// <summary>
    /// If no object carries the Store tag, FindGameObjectWithTag returns null and the GetComponent
    /// call throws NullReferenceException.
    /// </summary>
    public static NewStoreScript getStore()
    {
        if (store == null)
        {
            return GameObject.FindGameObjectWithTag(T_STORE).GetComponent<NewStoreScript>();
        }
        return store;
    }

    public static HudScript getHud()
    {
        if (hud == null)
        {
            return GameObject.FindGameObjectWithTag(T_HUD).GetComponent<HudScript>();
        }
        return hud;
    }


    /// <summary>
    /// Transform.Find with a plain name searches only direct children of the SoundContainer object,
    /// so id must be a child's exact name. A missing tag or child makes this throw.
    /// </summary>
    public static AudioSource getAudioFromContainer(string id)
    {
        return GameObject.FindGameObjectWithTag("SoundContainer").transform.Find(id).GetComponent<AudioSource>();
    }

    /*
    * Animates a text
    */
    public static void AnimateText(MonoBehaviour mono, UnityEngine.UI.Text txt, float from, float to, float time, bool sound = true)
    {
        // The coroutine runs on mono, so it stops if that component's game object is disabled or
        // destroyed, leaving the text at its last shown value.
        mono.StartCoroutine(animateTextCoroutine(txt, from, to, time, sound));
    }

    /*
    * Sets the text at once
    */
    public static void TextTyper(MonoBehaviour mono, string _sourceText, UnityEngine.UI.Text destination, float timeOfTyping, float startDelay = 0f)
    {
        destination.text = _sourceText;
    }

    public static void StopTextTyper(MonoBehaviour mono)
    {
        // StopCoroutine with a string stops only a coroutine that mono started under that method
        // name.
        mono.StopCoroutine("TextTyperCoroutine");
    }

    private static IEnumerator TextTyperCoroutine(string _sourceText, UnityEngine.UI.Text destination, float timeOfTyping, float startDelay)
    {
        // Both this wait and startDelay use scaled time, so while Time.timeScale is 0 the typing
        // never begins.
        yield return new WaitForSeconds(0.1f);
        destination.text = string.Empty;
        yield return new WaitForSeconds(startDelay);
        int counter = 0;
        Vector3 position = Vector3.zero;
        while (counter < _sourceText.Length)
        {
            destination.text += _sourceText[counter];

            if (SoundManager.GetInstance() && SoundManager.GetInstance().typeSound != null)
            {
                SoundManager.GetInstance().typeSound.Play();
            }

            counter++;
            // Multiplying by Time.timeScale keeps the gap per character near timeOfTyping real
            // seconds. Example: timeScale 0.5 and timeOfTyping 0.1 wait 0.05 scaled seconds, which
            // is 0.1 real seconds.
            yield return new WaitForSeconds(timeOfTyping * Time.timeScale);
        }
    }


    /*
    * Animates text to a value
    */
    private static IEnumerator animateTextCoroutine(UnityEngine.UI.Text txt, float from, float to, float time, bool sound = true)
    {
        // Example: from 0 to 100 over 2 seconds gives speed 50 per second, about 0.83 per frame at
        // 60 fps. When from equals to, speed is 0, the counting-down branch runs no iterations,
        // and only the final line runs.
        float speed = (to - from) / time;
        if (speed > 0)
        {
            while (from < to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                // The counting-up branch plays a coin sound on every frame, COIN or COIN1
                // depending on sound; the counting-down branch plays none.
                if (sound)
                {
                    if (SoundManager.GetInstance())
                    {
                        SoundManager.GetInstance().Play(SoundManager.Sound.COIN);
                    }
                }
                else
                {
                    if (SoundManager.GetInstance())
                    {
                        SoundManager.GetInstance().Play(SoundManager.Sound.COIN1);
                    }
                }
                // The int cast truncates, so 99.7 shows as 99. The last step can overshoot to,
                // which is why the final line after the loops writes the exact target.
                txt.text = ((int)from).ToString();
            }

            if (SoundManager.GetInstance())
            {
                // Only COIN is stopped here, so a COIN1 sound started with sound false is not
                // stopped by this call.
                SoundManager.GetInstance().StopSound(SoundManager.Sound.COIN);
            }
        }
        else
        {
            while (from > to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
        }
        txt.text = ((int)to).ToString();
    }

    public const int NOT_FOUND = 404;

    public const string N_EXITTRIGGER = "ExitTrigger";



    /// <summary>
    /// Linear search of the cached server weapon list. Returns null when the cache has not been
    /// loaded or the id is absent; with duplicate ids, the first match wins.
    /// </summary>
    public static GunData GetWeaponInfo(int id)
    {
        if (CachedServerData_Weapons == null)
        {
            return null;
        }

        for (int i = 0; i < CachedServerData_Weapons.Count; i++)
        {
            if(CachedServerData_Weapons[i].id == id)
            {
                return CachedServerData_Weapons[i];
            }
        }

        return null;
    }

    public static void setIsGunUnLocked(int index, bool flag)
    {
        PreferenceManager.setGunUnlock(index, 1); //Server Call
    }
    public static bool getIsGunUnLocked(int gunId)
    {
        // Gun 0 always counts as unlocked without asking PreferenceManager.
        if (gunId == 0) return true;
        return PreferenceManager.getGunUnlock(gunId); //Server Call
    }



    public static void setIsGunMaxed(int index, bool flag)
    {
        PreferenceManager.setGunMaxed(index, 1); //Server Call
    }
    public static bool getIsGunMaxed(int gunId)
    {
        if (gunId == 0) return true;
        // Gun 0 always counts as maxed without asking PreferenceManager.
        return PreferenceManager.getGunMaxed(gunId); //Server Call
    }


    public static void setPlayerCoins(int pCoins)
    {
		ServerPreference.SetGold(pCoins); //Server Call
    }
    public static int getPlayerCoins()
    {
		return ServerPreference.GetGold(); //Server Call
    }
    public static void decrementPlayerCoins(int decrementBy)
    {
        // Read, modify and write through ServerPreference. The result is not floored at zero here:
        // 5 coins minus 12 passes -7 to SetGold.
        setPlayerCoins(getPlayerCoins()-decrementBy);
    }
    public static void incrementPlayerCoins(int incrementBy)
    {
        setPlayerCoins(getPlayerCoins()+incrementBy);
    }

    // should not be called (setData) outside the store

    public static void setPlayerCash(int pCash)
    {
		ServerPreference.SetCash(pCash); //Server Call
    }
    public static int getPlayerCash()
    {
		return ServerPreference.GetCash(); //Server Call
    }
    public static void decrementPlayerCash(int decrementBy)
    {
        // Same read, modify and write pattern as the coin helpers: 50 cash minus 80 passes -30 to
        // SetCash.
        setPlayerCash(getPlayerCash()-decrementBy);
    }
    public static void incrementPlayerCash(int incrementBy)
    {
        setPlayerCash(getPlayerCash()+incrementBy);
    }

    public static int getPlayerXp()
    {
		return ServerPreference.GetXP(); //Server Call
    }

    /// <summary>
    /// Greedy word wrap on single spaces. Example: "aa bb cc" with lineLength 5 builds " aa", then
    /// " aa bb" has length 6, so " aa" and a newline go to result and the line restarts at "bb".
    /// "bb cc" has length 5 and fits, giving " aa\nbb cc" before trimming. A word longer than
    /// lineLength is never split and gets a line of its own.
    /// </summary>
    public static string ResolveTextSize(string input, int lineLength)
    {

        // Split string by char " "         
        string[] words = input.Split(" "[0]);

        // Prepare result
        string result = string.Empty;
        string strcurr = string.Empty;

        // Temp line string
        // Add word by word to a line
        foreach (string word in words)
        {
            string tmpline = strcurr + " " + word;
            if (tmpline.Length > lineLength)
            {
                result += strcurr + "\n";
                strcurr = word;
            }
            else
            {
                strcurr = tmpline;
            }
        }

        // Add last line
        result += strcurr;

        // Remove first " " char
        return result.Substring(1, result.Length - 1);
    }

    /// <summary>
    /// Every design event is also echoed to the Unity console.
    /// </summary>
    public static void LogGAEvent(string str)
    {
        
        SingeltonBase<GAManager>.Instance.LogDesignEvent(str);
        Debug.Log(str);
    }

    /// <summary>
    /// Appends and logs only when str does not already contain append, so repeating the same call
    /// does nothing. Example: ":A" with ":B" becomes ":A:B" and is logged once. Because the check
    /// is a substring test, a piece that already occurs inside a longer piece is skipped as well.
    /// </summary>
    public static void AppendAndLog(ref string str, string append)
    {
        if(!str.Contains(append))
        {
            str += append;
            LogGAEvent(str);
        }
    }
    /// <summary>
    /// Gated on root rather than on append, so each call made while root is present appends again
    /// and logs the longer string.
    /// </summary>
    public static void AppendIfContainsAndLog(ref string str, string append, string root)
    {
        if (str.Contains(root))
        {
            str += append;
            LogGAEvent(str);
        }
       
    }

    public static void ReportEventFlowString()
    {
        // Sends the flow string only when it does not begin with a colon.
        if (!EventFlowString.StartsWith(":"))
        {
            Debug.Log(EventFlowString);
            SingeltonBase<GAManager>.Instance.LogDesignEvent(EventFlowString);
        }
    }

    public const int ExpTriggerLevelForPromo = 11;
    /// <summary>
    /// Cached server data stays null until assigned; GetWeaponInfo returns null while the weapons
    /// cache is null.
    /// </summary>
    public static gangBO CachedServerData_GangBO = null;
    public static List<GunData> CachedServerData_Weapons = null;

    public static Transform pvpTarget;
    public static Vector3 pvpHitObj;

    public static string GangName = string.Empty;

    public static int CURRENT_EPISODE = 1;
    public static bool ShouldShowLevelUp = false;
    public static WeaponInfo discountedWeaponInfo = null;
    public static bool shouldShowPromoWeapon = false;
    public static bool hasPlayedWithPromo = false;
    public static float DailyTimer = -2f;
    public static float WeeklyTimer = -2f;
    public static float MonthlyTimer = -2f;
    public static string EventFlowString = string.Empty;
    public static string EventFlowString2 = string.Empty;
    public static string EventTutorialString = string.Empty;
    public static string EventTutorialFinish = string.Empty;
    public static string EventInAp = string.Empty;

    public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();


    //Android
    public static float TIME_PER_KILL = 20;
    public static bool isComingFromTutorial = false;
    public static bool isComingFromLevels = false;
    public static bool isComingFromGameplay = false;
    public static bool shoulShowSuggestionScreen = false;
    public static Transform TransForBlood;
    public static GameObject RagdollGameobject;
    public static int gunMoveCounter = 0;
    public static GameObject bloodHitParticle;
    public static bool SNIPER_3D_GAMEPLAY_TUTORIAL = false;
    public static bool StoreFromMenu = false;
    public static bool LevelSwitchFromMenu = false;

}

/// <summary>
/// Upgrade and special-power pricing constants. P_LEVEL_1 to P_LEVEL_3 hold the same values as
/// Constants.LV_AIRSTRIKE_1 to 3 but are separate fields, so changing one set does not change the
/// other.
/// </summary>
public class SC
{
    //special constants
    public const int INITIAL_HEALTH = 100;      //initial strength
    public const int HEALTH_STEP = 10;           //strength added after 1 point
    public const int HEALTH_BASE_COST = 700;         //initial cost for incrementing stregth power
    public const int HEALTH_STEP_COST = 700;           // cost stepping after each level

    public const int INITIAL_POWER = 100;      //initial power
    public const int POWER_STEP = 20;           //power added after 1 point
    public const int POWER_BASE_COST = 10;         //initial cost for incrementing power
    public const int POWER_STEP_COST = 10;

    public const int BASE_PRICE_AIRSTRIKE = 7;
    public const int BASE_PRICE_MINE = 9;
    public const int BASE_PRICE_INVUL = 11;
    public const int PRICE_STEPPING_POWER_PRIMARY = 2;
    public const int PRICE_STEPPING_POWER_INTERMEDIATE = 3;
    public const int PRICE_STEPPING_POWER_ADVANCED = 4;

    public const int P_LEVEL_1 = 1;
    public const int P_LEVEL_2 = 6;
    public const int P_LEVEL_3 = 12;

    public const int SPECIAL_POWER_STEP = 1;
}
