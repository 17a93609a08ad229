/*
 * Turns this object toward the player's FPS camera every frame. Start finds the camera after a
 * one-second wait, and the object stays still until then.
 */
using System.Collections;
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour
{

    public Transform Target;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        Target = GameManager.Instance.InputController.GetComponent<FPSController>().FPSCamera.transform;

    }
    // Update is called once per frame
    void Update()
    {
        if (Target!=null)
        {
        transform.LookAt(Target);
        }
    }
}
