/*
 * Spins this object by RotationAmount degrees per second on each axis. When shouldRotateAfterBegin
 * is set, it spins only while Constants.BeginPressed is true.
 */
using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

	void Start () {
	
	}
	
	public Vector3 RotationAmount;
	public bool shouldRotateAfterBegin;
	void Update () {
        if (shouldRotateAfterBegin)
        {
            if (Constants.BeginPressed)
            {
               
                transform. Rotate(RotationAmount * Time.deltaTime);
            }
        }
        else
        {

            transform.Rotate(RotationAmount * Time.deltaTime);
        }
	}
}
