/*
 * Runs the win and lose rules of a mission through shared static flags on Constants and LMC. Start
 * seeds the remaining-enemy count, then waits each frame until Constants.BeginPressed turns true
 * before wiring the HUD timer; Update then counts the time down. DamageManager kill events lower
 * the count, and at zero they schedule OnLevelComplete. Civilian deaths, timeouts and external
 * calls go through ForceGameOver, which records failures for special offers and deals lethal
 * damage to the player. Setting LMC.gameplayOver stops further completion or timeout handling.
 */
#region

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#endregion

public class Sniper3DEnemyHandler : MonoBehaviour
{
    public int totalEnemies = 1;
    /// <summary>
    /// Seconds left; Update lowers it every frame once play begins, but it ends the mission only
    /// when isTimed is set.
    /// </summary>
    public float levelDuration = 60;
    public PlayerScript player;
    public HudScript hud;
    public bool isTimed = false;
    public bool isSpecialEnemyMission;
    public int specialEnemyCount = 1;
    public string FailureMessage;
    public bool IsTrainingMode;
    public bool test_mission;
    public int test_mission_no = 1;
    private GameplaySpecialOfferUIHandler specialOfferHandler;
    private MultiplayerManager multiplayerController;

    private IEnumerator Start()
    {
        specialOfferHandler = FindObjectOfType<GameplaySpecialOfferUIHandler>();

        if (Constants.isMultiplayerMode)
        {
            multiplayerController = FindObjectOfType<MultiplayerManager>();
            multiplayerController.enemyhandler = this;
        }

        if (EnvironmentLoadingManager.GetInstance())
        {
            if (IsTrainingMode)
                EnvironmentLoadingManager.GetInstance()._Environment.gameObject.SetActive(false);
            else
                EnvironmentLoadingManager.GetInstance()._Environment.gameObject.SetActive(true);
        }
        LMC.g_enemyUnitsRemaining = totalEnemies;

        // Cleared here, so the coroutine waits, one frame at a time, for other code to set it
        // again before touching the HUD.
        Constants.BeginPressed = false;
        while (!Constants.BeginPressed)
            yield return null;
        if (player == null)
            player = GameManager.Instance.InputController.GetComponent<PlayerScript>();
        if (hud == null)
            hud = GameManager.Instance.hudScript;
        var max = transform.childCount;
        if (isTimed)
        {
            hud.Timer.gameObject.SetActive(true);
            Constants.isTimeUp = false;
        }
        else
        {
            hud.Timer.text = "∞";
        }
    }

    private void Update()
    {
        if (Constants.BeginPressed == false)
            return;
        if (LMC.gameplayOver)
            return;
        levelDuration -= Time.deltaTime;
        // The cast truncates, so 12.7 seconds left shows as 12.
        if (isTimed)
            hud.Timer.text = ((int) levelDuration).ToString();

        // ForceGameOver sets LMC.gameplayOver, which makes the early return above skip every later
        // frame, so this fires only once.
        if (levelDuration <= 0 && isTimed)
        {
            Constants.isTimeUp = true;
            ForceGameOver();
            hud.SetFailReasonText(FailureMessage);
        }
    }


    private void OnEnable()
    {
        if (test_mission)
            Constants.Selected_Level = test_mission_no;
        // Every handler added here is removed in OnDisable, so a disabled or destroyed handler
        // never receives kill events.
        DamageManager.OnEnemyKilled += enemyKilled;
        DamageManager.OnSpecialEnemyKilled += specialEnemyKilled;
        DamageManager.OnCivilianKilled += civilianKilled;
    }

    private void OnDisable()
    {
        DamageManager.OnEnemyKilled -= enemyKilled;
        DamageManager.OnSpecialEnemyKilled -= specialEnemyKilled;
        DamageManager.OnCivilianKilled -= civilianKilled;
    }

    private void enemySuccessed()
    {
    }

    private void civilianKilled()
    {
        // The fail text is set only when the player did the killing; the game ends after one
        // second either way.
        if (Constants.IsKilledByPlayer)
        {
            if (!Constants.CivillianWasCop)
            {
                if (hud)
                    hud.SetFailReasonText("You killed a Civillian");
            }
            else
            {
                if (hud)
                    hud.SetFailReasonText("You killed a Cop");
            }
        }
        else
        {
        }
        Constants.IsKilledByPlayer = false; //Reset it for people without guns
        // Invoke finds the method by its name string, so renaming ForceGameOver breaks this call
        // and the one in GameOverExternalInterface.
        Invoke("ForceGameOver", 1f);
    }

    public void GameOverExternalInterface()
    {
        hud.SetFailReasonText(FailureMessage);
        Invoke("ForceGameOver", 1f);
    }

    private void ForceGameOver()
    {
        Constants.isGameOver = true;
        if (!Constants.isMultiplayerMode)
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes++;
            }
            else
            {
                SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes++;
            }

            // The offer shows when the non-boss counter reaches 2 or, failing that, when the boss
            // counter reaches 1, so every boss failure qualifies; the counter that triggered it is
            // reset to zero.
            if (SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes >= 2)
            {
                specialOfferHandler.UpdateSpecialOfferUI();
                SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes = 0;
            }
            else if (SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes >= 1)
            {
                specialOfferHandler.UpdateSpecialOfferUI();
                SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes = 0;
            }
        }

        Methods.LogString("ForceGameOver Called:Matches Won " + Constants.MatchesWon + " :Matches Lost: " +
                          Constants.MatchesLost);
       
        // Lethal damage ends the round; the player is taken from fpsController here, not from
        // InputController as in Start and SetGameOverIfKilledByBot.
        player = GameManager.Instance.fpsController.GetComponent<PlayerScript>();
        player.setDamage(999999f);
        LMC.gameplayOver = true;
    }
	/// <summary>
	/// Ends the round without damaging the player and, if a HudScript exists, shows its game-over
	/// state with the disconnect message in the multiplayer popup.
	/// </summary>
	public void gameoverOnInternetDisconnect(){
	
		Constants.isGameOver = true;
		HudScript hudscript = FindObjectOfType<HudScript>();
		if(hudscript){
			hudscript.gameOver();
			hudscript.PopUpPanelMultiplayer.InAnimation();
			hudscript.PopPanelMultiplayerDesc.text = hudscript.InternetDC;
		}
		
		LMC.gameplayOver = true;
		
	}

    public void enemyKilled()
    {
        // In bot mode with the kill shot active, a kill event ends the round for the player
        // instead of counting an enemy.
        if (Constants.isBotMode && Constants.IsBotKillShotActive)
            SetGameOverIfKilledByBot();
        else
        {
            LMC.g_enemyUnitsRemaining--; //decrement the list
            // Shows kills so far: with totalEnemies 5 and 3 remaining, the HUD gets 2.
            GameManager.Instance.hudScript.setEnemiesCount(totalEnemies - LMC.g_enemyUnitsRemaining);
            if (Constants.isMultiplayerMode)
            {
                GameManager.Instance.hudScript.RemainingEnemiesText.text = LMC.g_enemyUnitsRemaining.ToString();
            }
            // The gameplayOver check, together with the flag set below, makes completion fire once
            // even if more kill events arrive.
            if (!LMC.gameplayOver && LMC.g_enemyUnitsRemaining <= 0)
            {
                if (!Constants.isMultiplayerMode)
                {
                    Invoke("OnLevelComplete", 3);
                    LMC.gameplayOver = true;
                    GameManager.Instance.setMissionEndTime();
                }
                else
                {
                    Methods.LogString("enemyKilled Called:Matches Won " + Constants.MatchesWon + " :Matches Lost: " +
                                      Constants.MatchesLost);
                    if (Constants.pvpTutorialPlaying)
                    {
                        Invoke("OnLevelComplete", 3);
                        LMC.gameplayOver = true;
                        GameManager.Instance.setMissionEndTime();
                    }
                    else
                    {
                        if (LMC.g_enemyUnitsRemaining <= 0)
                        {
                                    Invoke("OnLevelComplete", 3);
                                    LMC.gameplayOver = true;
                                    GameManager.Instance.setMissionEndTime();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Both branches deal lethal damage; only the second one logs the match tally.
    /// </summary>
    public void SetGameOverIfKilledByBot()
    {
        if (player == null)
            player = GameManager.Instance.InputController.GetComponent<PlayerScript>();
        Constants.isGameOver = true;
        if (Constants.MatchesLost >= 2)
        {
            player.setDamage(999999f); //force game over
        }
        else
        {
            Methods.LogString("SetGameOverIfKilledByBot Called:Matches Won " + Constants.MatchesWon +
                              " :Matches Lost: " + Constants.MatchesLost);
            player.setDamage(999999f); //force game over
        }
    }

    private void specialEnemyKilled()
    {
        if (isSpecialEnemyMission)
        {
            specialEnemyCount--;
            if (!LMC.gameplayOver && specialEnemyCount <= 0)
            {
                // Invoke counts scaled time, so multiplying by Time.timeScale keeps the wait near
                // three real seconds: at timeScale 0.5 the delay is 1.5 scaled seconds, which
                // takes 3 real seconds.
                Invoke("OnLevelComplete", 3 * Time.timeScale);
                LMC.gameplayOver = true;
                GameManager.Instance.setMissionEndTime();
            }
        }
    }

    private void OnDummyHit() // called via sendmessage
    {
        enemyKilled();
    }

    public void OnLevelComplete()
    {
        // Stores the finished mission number through PreferenceManager before restoring time and
        // showing the HUD's completion screen.
        PreferenceManager.setLevelNumber(Constants.Selected_Level);
        Time.timeScale = 1f; //change the timescale cause we slowmo in the mission completed
        hud.lvlComplete();
    }


    /// <summary>
    /// Replaces the enemy total at runtime and resets the HUD kill count to zero.
    /// </summary>
    public void setEnemyCount(int count)
    {
        LMC.g_enemyUnitsRemaining = count;
        totalEnemies = count;
        GameManager.Instance.hudScript.setEnemiesCount(0);
    }
}
