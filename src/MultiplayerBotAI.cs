/*
 * Runs a bot's attack cycle in a multiplayer match. startBotAI clears the old target, picks either
 * the local player or another bot, draws a random delay and starts the ShootAfterTime coroutine.
 * The coroutine deals 50 damage per hit and waits a fresh random delay between hits. When the
 * target dies or the loop breaks, it schedules startBotAI again three seconds later. The per-frame
 * choosePlayerTimer controls when the player may be picked while several bots exist, and nothing
 * in this class starts the first cycle.
 */
using System.Collections;
using UnityEngine;

public class MultiplayerBotAI : MonoBehaviour
{
    public bool isTargetPlayer = false;
    public int chosenBotIndex;
    public int indexVictim;
    public MultiplayerBotAI targetBot;
    public float AttackTime;

    private float choosePlayerTimer;
    private MultiplayerManager multiplayerManager;
    private float choosePlayerAsTargetAfterTime = 30f;

    void Start()
    {
        // Replaces the field's initial 30; a random pick of the player is only possible once this
        // many seconds have passed since Start.
        choosePlayerAsTargetAfterTime = Random.Range(90f, 180f);
        multiplayerManager = FindObjectOfType<MultiplayerManager>();
    }

  
    void Update()
    {
        // Never reset, so it measures the time since Start, not since the last target choice.
        choosePlayerTimer += Time.deltaTime;
    }

    public void startBotAI()
    {
        // Cleared first so that a bot picked in an earlier cycle does not linger when the player
        // is chosen now.
        targetBot = null;
        ChooseTarget();
        if (!isTargetPlayer)
        {
            chooseTargetBot();
        }

        chooseAttackTime();
        StartCoroutine("ShootAfterTime");
    }

    void ChooseTarget()
    {
        isTargetPlayer = false;
      

        int numOfBots = GameConstants.BotsCount;

        // With one or no enemy left, the player is chosen even before the timer threshold is
        // reached.
        if (LMC.g_enemyUnitsRemaining <= 1)
        {
            isTargetPlayer = true;
            return;
        }


        if (GameManager.Instance.InputController)
        {
            PlayerScript playerscript = GameManager.Instance.InputController.GetComponent<PlayerScript>();
            Debug.Log("ChooseTarget numOfBots:" + numOfBots);
            // With several bots this is a coin flip that only counts after the timer threshold;
            // otherwise isTargetPlayer stays false and a bot is targeted.
            if (numOfBots > 1 && playerscript.playerCurrentHealth > 0)
            {
                int chooseTarget = UnityEngine.Random.Range(0, 2);
                if (chooseTarget == 0 && choosePlayerTimer >= choosePlayerAsTargetAfterTime)
                {
                    isTargetPlayer = true;
                    Debug.Log("ChooseTarget isTargetPlayer:true");
                }
            }
            else if (numOfBots <= 1 && playerscript.playerCurrentHealth > 0)
            {
                isTargetPlayer = true;
            }
        }
    }

    public void chooseTargetBot()
    {
        int numOfBots = (GameConstants.BotsCount);
        chosenBotIndex = UnityEngine.Random.Range(0, numOfBots);
        multiplayerManager = FindObjectOfType<MultiplayerManager>();

        // Bot slots are offset by RealPlayers to match spawn point indexes, so this rejects
        // picking itself and rejects bots whose DamageManager is gone.
        while (chosenBotIndex + GameConstants.RealPlayers == this.GetComponent<PlayerNetworkObjectManager>().SpawnPointIndex || multiplayerManager.Bots[chosenBotIndex].GetComponentInChildren<DamageManager>() == null)
        {
            // With a single bot the loop cannot find another target, so it keeps the current
            // index.
            if (numOfBots <= 1)
            {
                break;
            }

            // Small bot counts are scanned in order; larger counts keep drawing random indexes
            // until one passes.
            if (numOfBots < 4)
            {
                traverseAndFindBotTargetIndex();
            }
            else
            {
                chosenBotIndex = Random.Range(0, numOfBots);
            }
        }

        targetBot = multiplayerManager.Bots[chosenBotIndex];
    }

    /// <summary>
    /// Keeps the first bot that has a DamageManager and is not this bot. If every such bot is this
    /// one, the index stays on that last match.
    /// </summary>
    public void traverseAndFindBotTargetIndex()
    {
        for (int i = 0; i < multiplayerManager.Bots.Count; i++)
        {
            if (multiplayerManager.Bots[i].GetComponentInChildren<DamageManager>() != null)
            {
                chosenBotIndex = i;
                if (chosenBotIndex + GameConstants.RealPlayers != this.GetComponent<PlayerNetworkObjectManager>().SpawnPointIndex)
                {
                    break;
                }
            }
        }
    }

    public void chooseAttackTime()
    {
        AttackTime = UnityEngine.Random.Range(8f, 20f);
    }

    public IEnumerator ShootAfterTime()
    {
        yield return new WaitForSeconds(AttackTime);
     
        PlayerScript playerscript = null;
        DamageManager damageManager = null;

        if (isTargetPlayer)
            playerscript = GameManager.Instance.fpsController.GetComponent<PlayerScript>();
        else
            damageManager = targetBot.GetComponentInChildren<DamageManager>();

        // Loops while the chosen target still has health above zero.
        while ((isTargetPlayer && playerscript && playerscript.playerCurrentHealth > 0) ||
              (!isTargetPlayer && damageManager && damageManager.hp > 0))
        {
            // This bot lost its own DamageManager, so the script is disabled and no new cycle is
            // scheduled.
            if (gameObject.GetComponentInChildren<DamageManager>() == null)
            {
                disableScript();
                yield break;
            }

            if (isTargetPlayer)
            {
                if (gameObject.GetComponentInChildren<DamageManager>() != null &&
                GameManager.Instance.fpsController.GetComponent<PlayerScript>().playerCurrentHealth > 0)
                {
                  
                    // Sends the 50 damage as an RPC to all clients on the player's network object.
                    GameManager.Instance.fpsController.GetComponentInChildren<PlayerNetworkObjectManager>().photonView.RPC("ReceiveMultiplayerDamage", PhotonTargets.All, 50);
                }
            }
            else
            {
                indexVictim = chosenBotIndex;

                // Guards against the Bots list having shrunk since the index was chosen.
                if (indexVictim < multiplayerManager.Bots.Count)
                {
                    multiplayerManager.Bots[indexVictim].GetComponentInChildren<DamageManager>().
                        DamageMultiplayerBotsMirrors(50, this.GetComponent<PlayerNetworkObjectManager>().LBName);
                }
                else if (GameConstants.BotsCount > 1 || playerscript && playerscript.playerCurrentHealth > 0 )
                    break;
            }

            // In single-bot games only one hit lands per cycle before rescheduling.
            if (GameConstants.BotsCount <= 1)
                break;

            chooseAttackTime();
            yield return new WaitForSeconds(AttackTime);

        }

        if (GameConstants.BotsCount >= 1 || playerscript && playerscript.playerCurrentHealth > 0)
        {
            // Restarts by name after 3 seconds, which reselects the target and attack delay.
            Invoke("startBotAI", 3);
        }

    }

    public void disableScript()
    {
        this.enabled = false;
    }
}
