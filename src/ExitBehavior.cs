/*
 * Acts as a trigger zone whose reaction to whatever enters it is picked by _ExitType. Start caches
 * the tutorial manager, every MoveCar in the scene and the main and HUD cameras, and
 * OnTriggerEnter reads them. Vehicle and checkpoint checks run first; after that, only colliders
 * with a CharacterBehaviour on themselves or a parent go on. The branches then hide the character,
 * move the parent vehicle through MoveCar or HeliMovement, finish the level through HudScript, or
 * raise the shared static OnGameOver event. TutorialCarExit starts ForceZoom, delayLevelEnd and
 * lvlCompleteAfterDelay, which all read the enemy and ObjectToDisable fields set in that branch.
 */
using UnityEngine;
using System;
using System.Collections;
using GameAnalyticsSDK;

public class ExitBehavior : MonoBehaviour
{
    public GameObject personToActivate;
    public CameraPathAnimator UFOpathAnimatior;
    public GameObject Explosion;
    public Transform blastPos;
    public GameObject Bomb;
    public GameObject Heli_Cam;
    public int No_of_criminals;

    public AnimateTweenUsingPositionArray Glasses;
    public AnimateTweenUsingPositionArray thugLifeText;
    public AnimateTweenUsingPositionArray cigar;

    private GameObject mainCam;
    /// <summary>
    /// Starting with an empty delegate lets OnGameOver() be invoked with no subscribers without a
    /// null check. The event is static, so every ExitBehavior in the scene raises the same one.
    /// </summary>
    public static event Action OnGameOver = delegate { };
    public float CashToGive = 1;

    public enum ExitType
    {
        Disable,
        CarExit,
        SpaceShipExit,
        HeliExit,
        TriggerVehicals,
        TutorialExit,
        SuicideBomberExit,
        TutorialCarExit,
        CriminalExit,
        BombBlast,
        BoatExit,
		CiviliansEscape,
		CheckPoint,
        None

    }

    public ExitType _ExitType;
    private Sniper3DGameplayTutorialManager tutorial;
    private MoveCar[] carScripts;

	/// <summary>
	/// A countdown for CiviliansEscape: the civilian that brings it from 1 to 0 ends the level.
	/// </summary>
	public int numOfCivilians;

    private GameObject HUDCam;

    /// <summary>
    /// Multiplies the field-of-view lerp rate in ForceZoom, and nothing in this class changes it
    /// from 1.
    /// </summary>
    private float SloMoScale = 1f;

    void OnEnable()
    {
    }
    void DetachCamera()
    {
    }
    void OnDisable()
    {
    }
    void Start()
    {
        tutorial = FindObjectOfType<Sniper3DGameplayTutorialManager>();
        // Only cars that exist at Start are cached, and the Disable and TriggerVehicals branches
        // act on just this set.
        carScripts = FindObjectsOfType<MoveCar>();
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        HUDCam = GameObject.FindGameObjectWithTag("Hud");
    }
    void Update()
    {

    }

    /// <summary>
    /// Waits 8 seconds, then hides the boss stored by the TutorialCarExit branch, shows
    /// personToActivate and drives the parent's MoveCar. That makes it 4 seconds later than
    /// lvlCompleteAfterDelay.
    /// </summary>
    System.Collections.IEnumerator delayLevelEnd()
    {
        yield return new WaitForSeconds(8);
        ObjectToDisable.gameObject.SetActive(false);
        personToActivate.SetActive(true);
        transform.parent.GetComponent<MoveCar>().moveCar();
    }

    private GameObject ObjectToDisable;
    private GameObject enemy;
    void OnTriggerEnter(Collider other)
    {

        // This vehicle check comes before the CharacterBehaviour filter, so a vehicle only needs
        // an EnemyScript flagged isVehical to stop every cached car's NavMeshAgent and raise game
        // over.
        bool isCar = other.GetComponent<EnemyScript>() && other.GetComponent<EnemyScript>().isVehical;
        if (isCar && _ExitType == ExitType.Disable)
        {
            foreach (MoveCar script in carScripts)
            {
                if (script.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>())
                {
                    script.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                }
            }
            OnGameOver();
        }
        // A checkpoint reacts only to the object tagged Player, and the filter below doesn't apply
        // to it.
        if (other.gameObject.tag.Equals("Player") && _ExitType == ExitType.CheckPoint)
        {
            if (SoundManager.GetInstance())
            {
                SoundManager.GetInstance().Play(SoundManager.Sound.CROWDCHEER);
            }
            Constants.kill_count_rocket++;
			FindObjectOfType<HudScript>().lvlComplete();

			FindObjectOfType<Sniper3DGameplayTutorialManager> ().DisableAll ();
		}

        // Every branch below needs a CharacterBehaviour on the collider or one of its parents;
        // other colliders stop here.
        if (!other.GetComponentInParent<CharacterBehaviour>())
        {
            return;
        }

        if (_ExitType == ExitType.Disable)
        {
            other.gameObject.SetActive(false);
            OnGameOver();
        }
       
		else if (_ExitType == ExitType.CiviliansEscape) {
			// Example with numOfCivilians = 3: the first two civilians are hidden and the count
			// goes 3→2→1. The third takes the == 1 branch, the count drops to 0, the helicopter
			// flies back and the level completes. After that, civilians match neither branch.
			// Non-civilians are ignored throughout.
			if(numOfCivilians > 1 && other.GetComponent<EnemyScript>().isCivilian) {
				numOfCivilians--;
				other.gameObject.SetActive(false);

			}
			else if(numOfCivilians == 1 && other.GetComponent<EnemyScript>().isCivilian) {
				numOfCivilians--;
				if(other.GetComponent<EnemyScript>().isCivilian) {
					other.gameObject.SetActive(false);
				}
                // Needs a HeliMovement on the parent object.
                transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
				FindObjectOfType<HudScript>().lvlComplete();
				Invoke("DetachCamera", 5f);

			}
		}
        else if (_ExitType == ExitType.HeliExit)
        {
            other.gameObject.SetActive(false);
            transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
            OnGameOver();
            Invoke("DetachCamera", 5f);
        }
        else if (_ExitType == ExitType.TutorialCarExit)
        {
            // Only the boss fires this branch. It freezes mouse look, hides the HUD and tutorial
            // prompts, and swaps the background music for this object's child AudioSource. It then
            // starts the zoom and schedules the two delayed endings.
            if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
            {
                ObjectToDisable = other.gameObject;
                enemy = other.gameObject;
                mainCam.GetComponent<MouseLook>().enabled = false;
                HUDCam.GetComponent<HudScript>().hudItems.SetActive(false);
                HUDCam.GetComponent<HudScript>().gameItems.SetActive(false);
                tutorial.Elimination.gameObject.SetActive(false);
                tutorial.SlowMO.gameObject.SetActive(false);
                tutorial.SlowMO.gameObject.SetActive(false);
                tutorial.DisableAll();
                AudioSource aud = GetComponentInChildren<AudioSource>();
                
                if (aud && SoundManager.GetInstance()) {
                    SoundManager.GetInstance ().StopSound (SoundManager.Sound.BG_MUSIC2);

                    aud.Play();
                }

                // Coroutines started by name must match the method names exactly.
                StartCoroutine("ForceZoom");
                StartCoroutine("delayLevelEnd");
                Invoke("lvlCompleteAfterDelay", 4);
            }
        }
        // This is a second if-chain, but _ExitType has one value, so at most one branch across
        // both chains runs.
        if (_ExitType == ExitType.CarExit)
        {
            if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
            {

                other.gameObject.SetActive(false);
                transform.parent.GetComponent<MoveCar>().moveCar();
                OnGameOver();
            }

        }
        else if (_ExitType == ExitType.SpaceShipExit)
        {
            if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
            {
                other.gameObject.SetActive(false);
                personToActivate.gameObject.SetActive(true);

                UFOpathAnimatior.enabled = true;
                if (SoundManager.GetInstance() != null)
                {
                    SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_TELEPORT);
                }
                OnGameOver();
            }
        }
        else if (_ExitType == ExitType.CriminalExit)
        {
            // No_of_criminals counts bosses allowed to escape without ending the game. With 2, the
            // first two bosses are hidden and the count goes 2→1→0; the third boss is hidden and
            // raises game over.
            if (No_of_criminals > 0)
            {

                if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
                {
                    other.gameObject.SetActive(false);
                    No_of_criminals--;
                }
            }
            else
            {

                if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
                {
                    other.gameObject.SetActive(false);
                    OnGameOver();
                }
            }
        }
        else if (_ExitType == ExitType.None)
        {
            // None raises game over for any character that enters, without hiding it.
            OnGameOver();
        }
        else if (_ExitType == ExitType.TriggerVehicals)
        {
            // Drives the parent car and then every cached car.
            if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
            {
                other.gameObject.SetActive(false);
                transform.parent.GetComponent<MoveCar>().moveCar();
                foreach (MoveCar script in carScripts)
                {
                    script.moveCar();
                }
            }


        }
        else if (_ExitType == ExitType.TutorialExit)
        {
            // Runs for any character, with no boss check. It shows the escaped prompt, which
            // lvlCompleteAfterDelay hides 4 seconds later.
            other.gameObject.SetActive(false);
            tutorial.Elimination.gameObject.SetActive(false);
            tutorial.SlowMO.gameObject.SetActive(false);
            tutorial.EnemyEscaped.gameObject.SetActive(true);
            tutorial.DisableAll();
            Invoke("lvlCompleteAfterDelay", 4);

            transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
        }
        else if (_ExitType == ExitType.SuicideBomberExit)
        {
            if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
            {
                // The trigger collider is only disabled after 0.5 seconds, so characters entering
                // in that window still reach this branch. The explosion is spawned 0.5 units above
                // the character's position.
                Invoke("doneColllision", .5f);
                GameObject Exp = (GameObject)Instantiate(Explosion, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
                other.GetComponent<EnemyScript>().setDamage(100, gameObject.transform.position, false);
                OnGameOver();
            }
        }
        else if (_ExitType == ExitType.BombBlast)
        {
            if (other.GetComponentInParent<CharacterBehaviour>().IsBoss)
            {
                // The explosion is placed at blastPos, and the Bomb object is hidden along with
                // the character.
                GameObject Exp = (GameObject)Instantiate(Explosion, blastPos.position, Quaternion.identity);
                other.gameObject.SetActive(false);
                Bomb.SetActive(false);
                OnGameOver();
            }
        }
        else if (_ExitType == ExitType.BoatExit)
        {
            // Runs for any character and starts the parent HeliMovement's endless forward movement
            // after its 3-second delay.
            other.gameObject.SetActive(false);
            transform.parent.GetComponent<HeliMovement>().moveBoat();
            OnGameOver();
        }
    }

    /// <summary>
    /// Lerps the field of view toward 9 by deltaTime × 2 of the gap each frame. For example, from
    /// 60 at deltaTime 0.02, the first step gives 60 + (9 − 60) × 0.04 = 57.96. Aiming below the
    /// exit value of 10 lets the loop end, since the lerp only approaches its target. The loop also
    /// stops if the enemy is deactivated. After 4 seconds, a second loop lerps back toward
    /// startingFOV + 1 so that it passes startingFOV and exits.
    /// </summary>
    IEnumerator ForceZoom()
    {
        float startingFOV = mainCam.GetComponent<Camera>().fieldOfView;
        MouseLook ml = mainCam.GetComponent<MouseLook>();
        ml.LookAtEnemy(enemy);

        while (mainCam.GetComponent<Camera>().fieldOfView > 10 && enemy.activeInHierarchy)
        {
            // The inactive-Glasses check makes the glasses, cigar and text animate in once, the
            // first frame the view narrows below 13.
            if (mainCam.GetComponent<Camera>().fieldOfView < 13 && !Glasses.gameObject.activeInHierarchy)
            {
                Glasses.gameObject.SetActive(true);
                Glasses.MoveToPostion(0, false, 1f);

                cigar.gameObject.SetActive(true);
                cigar.MoveToPostion(0, false, .5f);

                thugLifeText.gameObject.SetActive(true);
                LeanTween.scale(thugLifeText.gameObject, new Vector3(0.01f, 0.01f, 0.01f), 2f);
            }
            mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, 9, Time.deltaTime * SloMoScale * 2);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(4);
        while (mainCam.GetComponent<Camera>().fieldOfView < startingFOV)
        {
            mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, startingFOV + 1, Time.deltaTime * SloMoScale * 2);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Turns off this trigger's collider so nothing else can enter it.
    /// </summary>
    void doneColllision()
    {
        gameObject.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Needs the cached tutorial manager. It hides the escaped prompt before completing the level.
    /// </summary>
    void lvlCompleteAfterDelay()
    {
        tutorial.EnemyEscaped.gameObject.SetActive(false);
        FindObjectOfType<HudScript>().lvlComplete();
    }
}
