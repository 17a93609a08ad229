/*
 * Makes a shot biker fall off. On every enemy-killed event it checks whether its own DamageManager
 * hp has reached zero. If so, it detaches the rider, stops the bike, tips it over with a quick
 * tween and, once the tween ends, shuts down the vehicle controller and spins it away. It
 * subscribes in OnEnable and unsubscribes in OnDisable, so a disabled rider ignores kills.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;
public class VehicleEffectManager : MonoBehaviour
{
    public bool isBiker;
    public GameObject bike;
    public WheelEffects bikeSteeringWheel;
    
	void Start ()
    {
    }

    void OnEnable()
    {
        DamageManager.OnEnemyKilled += enemyKilled;
    }

    void OnDisable()
    {
        DamageManager.OnEnemyKilled -= enemyKilled;
    }

    // Update is called once per frame
    void Update ()
    {
    }
    /// <summary>
    /// The event carries no sender, so each subscriber checks its own hp to tell whether it was the
    /// one killed.
    /// </summary>
    void enemyKilled()
    {
        if (isBiker && GetComponent<DamageManager>().hp <= 0)
        {
            BikeFall();
           
        }
    }
     IEnumerator disableBike()
     {
        yield return new WaitForSeconds(1f);
        if (bike)
        {
            bike.SetActive(false);
        }

     }
    void BikeFall()
    {
        if (isBiker)
        {
            gameObject.transform.SetParent(null);

            if (bike != null)
            {
                bike.GetComponent<CarController>().MaxSpeed = 0;



                CarController bikeController = bike.GetComponentInParent<CarController>();

                bikeSteeringWheel.BikeSteering = null;

                if (bike)
                {

                    // Dividing by timeScale keeps the tip near 0.1 seconds of real time in slow
                    // motion; at timeScale 0.5 the tween is given 0.2 scaled seconds.
                    LeanTween.rotateZ(bike, 70f, 0.1f / Time.timeScale).setOnComplete(()=>
                    {
                        if (bikeController)
                        {
                            bikeController.MaxSpeed = 0;
                            bikeController.GetComponent<CarAIControl>().enabled = false;
                            bikeController.enabled = false;
                            // Freeing the constraints and raising drag lets the vehicle spin out
                            // under the large torque and push, then slow down.
                            bikeController.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                            bikeController.GetComponent<Rigidbody>().drag = 10f;
                            bikeController.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * 100000000000f);
                            bikeController.GetComponent<Rigidbody>().AddRelativeForce(bikeController.transform.forward * 100000f, ForceMode.Force);

                        }
                    });
                }




                // This runs right away, before the tween finishes. Freezing all constraints keeps
                // physics from moving the bike while the tween turns it.
                bike.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                bike.GetComponent<MainMenuAIController>().disableVehicle();
            }
        }
    }
}
