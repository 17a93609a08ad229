/*
 * Eases the weapon's local rotation toward defaultRotations, offset by GameManager's drag axis as
 * extra pitch and yaw in degrees.
 */
using UnityEngine;

public class WeaponSway : MonoBehaviour {

    public Vector3 defaultRotations;

    Quaternion targetRotation;
    Vector2 rotationAxis;

    public float speed = 3f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        rotationAxis = GameManager.Instance.GetDragAxis();

        targetRotation = Quaternion.Euler(rotationAxis.x + defaultRotations.x, rotationAxis.y + defaultRotations.y, defaultRotations.z);
        // At speed 3 and 60 frames per second, each frame covers about 5% of the remaining angle.
        transform.localRotation = Quaternion.Slerp(transform.localRotation, targetRotation, speed * Time.deltaTime);
    }
}
