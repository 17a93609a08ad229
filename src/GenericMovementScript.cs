/*
 * Moves an enemy aircraft toward the player in one of several patterns and tells its cannon when
 * to fire. startMovement picks a coroutine by Movement; the straight-line variants run
 * distanceCoroutine alongside, which waits for the z gap to the player to fall to fireDistance and
 * then calls planeFire. The helicopter circle and PlaneRotate patterns measure full 3D distance
 * themselves. currentDistance, hasRotated and rotationTimer are shared by these coroutines and are
 * reset by resetMovement and resetWrapSettings before reuse.
 */
using UnityEngine;
using System.Collections;

public class GenericMovementScript : MonoBehaviour
{
	public enum MovementType
	{
		Straight,
		StraightToLeft,
		StraightToRight,
		Helicopter_Circle,
		UpDown,
		LeftRight,
		PlaneRotate}
	;

	public static event System.Action<MovementType> OnStartFiring;

	public GenericCannonScript cannon;
	public bool isCopter;
	public GameObject jetBody;
	public MovementType Movement;
	public float movementSpeed;
	public float circleSpeed;
	public float copterStopDistance;
	public float fireDistance;
	public float upDownOffset, upDownTime;
	public float leftRightOffset, leftRightTime;

	private GameObject player;
	private int movementId;
	private float currentDistance;
	private bool hasRotated;
	private int startShots;
	private Transform center;

	public Vector3 desiredPosition;
	private const float MIN_SPIN_TIME = 5f;
	private const float MAX_SPIN_TIME = 8f;
	private float spinTime;
	float rotationTimer;

	public Vector3 axis = Vector3.up;
	public float radius = 2.0f;
	public float radiusSpeed = 0.5f;
	public float rotationSpeed = 30.0f;

	void Awake ()
	{
		player = Methods.getPlayer ();

		center = player.transform;
	}

	public void startMovement ()
	{
		// Each run picks a spin duration between 5 and 8 seconds for the PlaneRotate orbit.
		spinTime = Random.Range (MIN_SPIN_TIME, MAX_SPIN_TIME);
		// A large starting distance keeps the banking checks from triggering before
		// distanceCoroutine has measured anything.
		currentDistance = 9999f;
		// Non-rotating planes start firing at 80 units, overriding the inspector value;
		// helicopters and PlaneRotate keep theirs.
		if (Movement != MovementType.PlaneRotate && !isCopter) {
			fireDistance = 80;
		}
		switch (Movement) {
		case MovementType.Straight:
			StartCoroutine ("straightCoroutine");
			break;
		case MovementType.StraightToLeft:
			StartCoroutine ("straightToLeftCoroutine");
			break;
		case MovementType.StraightToRight:
			StartCoroutine ("straightToRightCoroutine");
			break;
		case MovementType.Helicopter_Circle:
			StartCoroutine ("circleCoroutine");
			break;
		case MovementType.UpDown:
			StartCoroutine ("upDownCoroutine");
			break;
		case MovementType.LeftRight:
			StartCoroutine ("leftRightCoroutine");
			break;
		case MovementType.PlaneRotate:
			StartCoroutine ("planeCircleCoroutine");
			break;
		default:
			break;
		}
	}

	private MovementType getRandomMovement ()
	{
		// Integer Random.Range excludes 10, so ids run 0 to 9: six in ten give PlaneRotate, and
		// each other listed type gets one in ten.
		int tmpMovementId = Random.Range (0, 10);
		switch (tmpMovementId) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		return MovementType.PlaneRotate;
		case 6:
			return MovementType.LeftRight;
		case 7:
			return MovementType.StraightToLeft;
		case 8:
			return MovementType.UpDown;
		case 9:
			return MovementType.StraightToRight;
		default:
			return MovementType.Straight;
		}
	}

	IEnumerator distanceCoroutine ()
	{
		// Only the z gap counts, so a plane level with the player in z but far to the side still
		// triggers firing.
		currentDistance = Mathf.Abs (player.transform.position.z - gameObject.transform.position.z);
		while (currentDistance > fireDistance) {
			yield return new WaitForEndOfFrame ();
			currentDistance = Mathf.Abs (player.transform.position.z - gameObject.transform.position.z);
			yield return Methods._sync(this);
		}
		// Runs once after the loop; a plane that starts inside fireDistance fires at once.
		cannon.planeFire (Movement);
	}

	IEnumerator straightCoroutine ()
	{
		customLookAt ();
		StartCoroutine ("distanceCoroutine");
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}

	IEnumerator upDownCoroutine ()
	{
		StartCoroutine ("distanceCoroutine");
		customLookAt ();
		// The bob moves jetBody locally, ping-ponging between its start height and start plus
		// upDownOffset, on top of the parent's forward flight.
		LeanTween.moveLocalY (jetBody, jetBody.transform.localPosition.y + upDownOffset, upDownTime).setLoopPingPong ().setEase(LeanTweenType.easeInBack);
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}

	IEnumerator leftRightCoroutine ()
	{
		StartCoroutine ("distanceCoroutine");
		customLookAt ();
		LeanTween.moveLocalX (jetBody, jetBody.transform.localPosition.x + leftRightOffset, leftRightTime).setLoopPingPong ().setEase(LeanTweenType.easeInBack);
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}

	IEnumerator straightToLeftCoroutine ()
	{
		StartCoroutine ("distanceCoroutine");
		customLookAt ();
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			// currentDistance is written by distanceCoroutine; hasRotated limits the bank to once
			// per run until a reset clears it.
			if (!hasRotated && currentDistance < fireDistance) {
				hasRotated = true;
				LeanTween.rotate (this.gameObject, new Vector3 (0f, 15f, 15f), 1f);
			}
			yield return Methods._sync(this);
		}
	}

	IEnumerator straightToRightCoroutine ()
	{
		StartCoroutine ("distanceCoroutine");
		customLookAt ();
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			if (!hasRotated && currentDistance < fireDistance) {
				hasRotated = true;
				LeanTween.rotate (this.gameObject, new Vector3 (0f, -15f, -15f), 1f);
			}
			yield return Methods._sync(this);
		}
	}

	IEnumerator circleCoroutine ()
	{
		customLookAtCopter ();
		currentDistance = Vector3.Distance (player.transform.position, gameObject.transform.position);
		// Helicopters close in until within copterStopDistance, then start firing and orbit the
		// player around world up at circleSpeed degrees per second.
		while (currentDistance > copterStopDistance) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			currentDistance = Vector3.Distance (player.transform.position, gameObject.transform.position);
			yield return Methods._sync(this);
		}

		cannon.hcFire ();
		customLookAtCopter ();
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.RotateAround (player.transform.position, Vector3.up, circleSpeed * Time.deltaTime);
			yield return Methods._sync(this);
		}
	}

	IEnumerator planeCircleCoroutine ()
	{
		currentDistance = Vector3.Distance (player.transform.position, gameObject.transform.position);
		// Turns the heading 10 degrees past the direct line to the player.
		customLookAt (10f);
		while (currentDistance > fireDistance) {

			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			currentDistance = Vector3.Distance (player.transform.position, gameObject.transform.position);
			yield return new WaitForEndOfFrame ();
			yield return Methods._sync(this);
		}
		cannon.planeFire (Movement);
		// Orbit phase: while firing, the plane circles center for spinTime seconds, e.g. 6 s at
		// rotationSpeed 30 sweeps about 180 degrees, and is eased toward radius by at most
		// radiusSpeed units per second.
		while (rotationTimer < spinTime) {
			yield return new WaitForEndOfFrame ();
			rotationTimer += Time.deltaTime;
			gameObject.transform.RotateAround (center.position, axis, -rotationSpeed * Time.deltaTime);
			Vector3 desiredAngle = gameObject.transform.localEulerAngles;
			// The yaw comes from the world x/z position angle, so it is measured about the world
			// origin, not about center.
			float rotationAngle = Mathf.Atan2 (gameObject.transform.position.z, gameObject.transform.position.x) * Mathf.Rad2Deg;
			gameObject.transform.localEulerAngles = new Vector3 (0, -1 * rotationAngle, 0);
			desiredPosition = (gameObject.transform.position - center.position).normalized * radius + center.position;
			gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, desiredPosition, Time.deltaTime * radiusSpeed);
			yield return Methods._sync(this);
		}
		// After the spin the cannon stops and the plane flies straight on along its current
		// heading.
		cannon.stopFire ();
		while (true) {
			yield return new WaitForEndOfFrame ();
			gameObject.transform.position += gameObject.transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}

	void customLookAt ()
	{
		transform.LookAt (player.transform.position);
		// Pitch and roll are zeroed so the aircraft stays level while yawing toward the player.
		transform.eulerAngles = new Vector3 (.0f, transform.eulerAngles.y, .0f); 
	}

	void customLookAt (float offset)
	{
		transform.LookAt (player.transform.position);
		transform.eulerAngles = new Vector3 (.0f, transform.eulerAngles.y + offset, .0f); 
	}

	void customLookAtCopter(){
		transform.LookAt (player.transform.position);
		// Helicopters keep the pitch from LookAt and only lose roll, so they tilt toward a player
		// above or below.
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 0);
	}

	public void resetMovement ()
	{
		rotationTimer = 0f;
		hasRotated = false;
		customLookAt ();
		currentDistance = 9999f;
	}

	public void resetWrapSettings ()
	{
		rotationTimer = 0f;
		hasRotated = false;
		currentDistance = 9999f;

		// Straight-line types restart distance watching; PlaneRotate restarts its whole routine so
		// approach and spin run again; other types only re-aim.
		if(Movement!=MovementType.Helicopter_Circle && Movement != MovementType.PlaneRotate)
			StartCoroutine("distanceCoroutine");

		if (Movement == MovementType.PlaneRotate) {
			StopCoroutine("planeCircleCoroutine");
			StartCoroutine("planeCircleCoroutine");
		}
		else
			customLookAt ();
	}
}
