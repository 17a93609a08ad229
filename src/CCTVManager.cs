/*
 * Models a camera that raises an alarm once, either when an enemy is killed or 0.7 seconds after
 * the player fires. The alarm tints lightMaterial, plays a clip, activates the listed enemies and
 * adds 2 to LMC.g_enemyUnitsRemaining. BulletHit disarms the camera, hides InfoText and destroys
 * the object a second later. Event handlers are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CCTVManager : MonoBehaviour {

    public static event Action OnGameOver = delegate {  };
    public Material lightMaterial;
    public Color originalColor;
    public Color alramedColor;
    public AudioClip alarmSound;
    public AudioClip metalFireSound;

    GameObject player;
    RaycastHit hit;
    bool isDestroyed;
    public Text InfoText;
    public GameObject[] activateEnimies;
    bool isfirstTime = true;
    // Use this for initialization
    void Start () {
        
        player = GameManager.Instance.InputController.gameObject;
        // Assigning color to a Material asset changes every renderer using it, so Start resets it
        // to originalColor.
        lightMaterial.color = originalColor;
	}
    void OnEnable()
    {
        DamageManager.OnEnemyKilled += TriggerAlarm;
        HudScript.PlayerFire += Alarm;
    }
    void OnDisable()
    {
        DamageManager.OnEnemyKilled -= TriggerAlarm;
        HudScript.PlayerFire -= Alarm;
    }

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	void Update () {
        
	}
    void TriggerAlarm()
    {
        // isfirstTime limits the alarm to one firing, and isDestroyed blocks it after BulletHit,
        // including a call still queued by Alarm.
        if(!isDestroyed && isfirstTime)
        {
            isfirstTime = false;
            lightMaterial.color = alramedColor;
            if(GetComponent<AudioSource>())
                GetComponent<AudioSource>().PlayOneShot(alarmSound);
            foreach (var activateEnimy in activateEnimies)
            {
                activateEnimy.SetActive(true);
            }
            LMC.g_enemyUnitsRemaining +=2;
        }
    }

    private void GameOver()
    {
        OnGameOver();
    }

    void Alarm()
    {
        // Each shot queues a call 0.7 seconds later; when several are queued, only the first takes
        // effect.
        Invoke("TriggerAlarm",0.7f);
    }

    public void BulletHit()
    {
        isDestroyed = true;
        lightMaterial.color = new Color(1,1,1,0);
        if(GetComponent<AudioSource>())
            GetComponent<AudioSource>().PlayOneShot(metalFireSound);
        InfoText.gameObject.SetActive(false);
        // The one-second delay lets the metal clip start on this object's AudioSource before the
        // object is removed.
        Destroy(gameObject,1);
    }
}
