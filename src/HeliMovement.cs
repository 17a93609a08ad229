/*
 * Moves this object, a helicopter or boat, along scripted legs using coroutines. Start records the
 * starting position, polls every 0.1 seconds until Begin is pressed, and then runs HeliFlight if
 * the gameplay tutorial is done and shouldComeFlying is set. HeliFlight flies to above EndPoint,
 * turns to EndPoint's facing, descends, and then sends every prisoner toward the ride. HeliFlyBack
 * and moveBoat are public entry points for other scripts that start the return flight or endless
 * forward drive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeliMovement : MonoBehaviour
{
    
    public Transform initialPoint;
    private Vector3 StartPoint;
    public Transform EndPoint;
    int index;
    Quaternion targetRotation;

    public CharacterBehaviour[] PrisonerScript;
    public bool shouldComeFlying = false;
    public bool flyback = true;
    public float Speed =50f;
    /// <summary>
    /// A leg ends once the object is within 5 units of its target point.
    /// </summary>
    private float Threshold = 5f;
    private float rotThreshold = 1f;


    IEnumerator Start()
    {
        if (initialPoint)
        {
            // StartPoint stays at the zero vector when initialPoint is unset.
            StartPoint = initialPoint.position;
        }

        while (!Constants.BeginPressed)
        {
            yield return new WaitForSeconds(.1f);
        }
       
        if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() && shouldComeFlying)
        {
            StartCoroutine("HeliFlight");   
        }
    }
    void Update(){

    }
    IEnumerator HeliFlight()
    {
        // The first leg keeps StartPoint's height and moves along the object's forward direction,
        // so it reaches the target only if it faces it.
        Vector3 TargetPoint = new Vector3(EndPoint.position.x, StartPoint.y, EndPoint.position.z);
        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            transform.Translate(transform.forward * Speed * Time.deltaTime, Space.World);
            yield return null;
        }

        TargetPoint = new Vector3(EndPoint.position.x, EndPoint.position.y, EndPoint.position.z);
        targetRotation = Quaternion.LookRotation(EndPoint.forward);
        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            // The helicopter turns until its yaw is within 1 degree of EndPoint's facing, then
            // moves at half Speed toward the landing point.
            if (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * .5f);
            }
            else
            {
                transform.Translate(-1 * (transform.up) * Speed / 2 * Time.deltaTime);

            }


            yield return null;
        }

        foreach (CharacterBehaviour element in PrisonerScript)
        {
            element.GoTowardsRide();
        }

        yield return new WaitForSeconds(5f);

    }
    public void HeliFlyBack()
    {

        StartCoroutine("FlyBack");
    }
    IEnumerator FlyBack()
    {
        // After 3 seconds, it climbs to StartPoint's height above EndPoint while turning toward
        // StartPoint. It then flies forward at half Speed until it is within Threshold of
        // StartPoint.
        yield return new WaitForSeconds(3f);
        Vector3 TargetPoint = new Vector3(EndPoint.position.x, StartPoint.y, EndPoint.position.z);
        targetRotation = Quaternion.LookRotation(StartPoint - TargetPoint);
        Debug.Log("Rising" + Vector3.Distance(TargetPoint, transform.position));
        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 2f);
            Debug.Log(Vector3.Distance(TargetPoint, transform.position));
            transform.Translate(transform.up * Speed / 2 * Time.deltaTime);
            yield return null;
        }
        TargetPoint = new Vector3(StartPoint.x, StartPoint.y, StartPoint.z);
        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            Debug.Log(Vector3.Distance(TargetPoint, transform.position));
            transform.Translate(transform.forward * Speed / 2 * Time.deltaTime, Space.World);

            yield return null;
        }

    }

    public void moveBoat()
    {
        StartCoroutine("moveBoatForward");
    }
    IEnumerator moveBoatForward()
    {
        yield return new WaitForSeconds(3f);

        // This loop has no exit, so the boat keeps moving until the coroutine is stopped or the
        // object is disabled.
        while (true)
        {
            transform.Translate(transform.forward * Speed / 2 * Time.deltaTime, Space.World);
            yield return null;
        }

    }

}
