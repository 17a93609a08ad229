/*
 * Wakes part of the mission's enemies when a vehicle first enters this trigger. After 0.2 seconds,
 * Start copies numberOfEnemies entries from missionScript.EnemiesArray, beginning at
 * startingIndexFromEnemyArray. On the first Vehicle entry, the trigger records the car's MaxSpeed
 * and disables its own BoxCollider. It then enables each enemy one second apart and calls Panic
 * unless should_not_panic_if_activated is set. A trigger marked isPathAnimatorDisabler only asks
 * GameManager to disable the path animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class EnemyEncounterScript : MonoBehaviour {

	public int startingIndexFromEnemyArray = 0;
    public int numberOfEnemies = 0;

    public Mission missionScript;
    public CharacterBehaviour[] EnemiesToBeActivated;
    float original_speed;
    CarController _vehicle;
    int killCounter;

    private bool is_first_time = true;

    CharacterBehaviour enemyP;
	public bool isPathAnimatorDisabler;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);

        // This replaces any array set in the inspector. For example, start 4 with 3 enemies copies
        // EnemiesArray[4], [5] and [6] into slots 0 to 2, so the range must lie inside
        // EnemiesArray.
        EnemiesToBeActivated = new CharacterBehaviour[numberOfEnemies];

        killCounter = EnemiesToBeActivated.Length;

        int count = 0;
        for(int i = startingIndexFromEnemyArray; i < startingIndexFromEnemyArray + numberOfEnemies; i++)
        {
            EnemiesToBeActivated[count] = missionScript.EnemiesArray[i].GetComponent<CharacterBehaviour>();
            count++;
        }
    }


	

	void Update () {

	}

	public void disableAnimator(){
		GameManager.Instance.disablePathAnimator ();
	}


    /// <summary>
    /// Because it returns IEnumerator, Unity runs this as a coroutine, which lets the waits below
    /// spread activation over time.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider other)
	{
		if (this && gameObject && gameObject.activeInHierarchy) {

            if (isPathAnimatorDisabler)
            {
				yield return new WaitForSeconds (0.1f);
				// disableAnimator runs about 1.1 seconds after entry: the 0.1 second wait plus the
				// 1 second Invoke.
				Invoke("disableAnimator", 1);
            }

			if (!isPathAnimatorDisabler && is_first_time && other.gameObject && other.gameObject.tag == "Vehicle") {
                is_first_time = false;
                _vehicle = other.GetComponentInParent<CarController> ();
                if (_vehicle)
                    original_speed = _vehicle.MaxSpeed;

                if (GetComponent<BoxCollider> ()) {
                    GetComponent<BoxCollider> ().enabled = false;
                }

                if (EnemiesToBeActivated.Length > 0) {
					
                    foreach (CharacterBehaviour enemy in EnemiesToBeActivated) {

                        enemy.enabled = true;

                        // enemyP is left holding the last enemy activated, which is the one
                        // startShootstate acts on.
                        enemyP = enemy;
                        yield return new WaitForSeconds (1.0f);
                        
                        if(enemyP.should_not_panic_if_activated == false)
                            enemyP.Panic ();
                        
                    }
                } else {
                    Debug.Log ("No enemies to encounter");
                }
            }
		}
    }

	public void startShootstate()
	{
		if(enemyP.should_not_panic_if_activated == false)
			enemyP.Panic ();
	}

    public void RestoreOriginalSpeedOfVehicle()
    {
        // This needs a prior vehicle entry, which is what sets _vehicle and original_speed.
        _vehicle.MaxSpeed = original_speed;
    }
}
