/*
 * Rotates the object each frame by RotationVector scaled by Speed, in degrees per second.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{

	public Vector3 RotationVector;
	public float Speed;
    public bool LocalSpace;

    /// <summary>
    /// Left at its default of world space unless LocalSpace is set at Start, so changing LocalSpace
    /// later has no effect.
    /// </summary>
    Space ReferenceFrame;

	// Use this for initialization
	void Start ()
	{
        if (LocalSpace)
        {
            ReferenceFrame = Space.Self;
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(RotationVector * Speed * Time.deltaTime, ReferenceFrame);	
	}
}
