/*
 * Drives an enemy's guns against the player. Movement code calls hcFire for helicopters or
 * planeFire for planes, which start a firing coroutine: machine-gun routines damage the player
 * directly every fireRate seconds, and rocket routines take a rocket from PoolHandler, aim it at
 * the player and fire it. Each shot flashes the muzzle and plays fireSound. Coroutines are started
 * by string so that stopFire can end them by the same names.
 */
using UnityEngine;
using System.Collections;

public class GenericCannonScript : MonoBehaviour
{
	public enum GunType
	{
		MachineGun,
		Rocket
	};

	public enum PlaneType
	{
		Helicopter,
		JetPlane
	}

	public PlaneType EnemyType;
	public GunType Gun;
	public Transform fireTransform;
	public GameObject Muzzle;
	[Range(1,20)]
	public int damage;
	[Range(0.1f,2)]
	public float fireRate;
	public int planeMgShots;
	public AudioSource fireSound;

	private PlayerScript player;
	private int gunId;

	private Vector3 MuzzleScale;

	private int startShots;

	void Awake ()
	{
		player = Methods.getPlayer ().GetComponent<PlayerScript> ();
		MuzzleScale = Muzzle.transform.localScale;
	}

	public void resetCannon ()
	{
		planeMgShots = startShots;
	}

	void OnEnable ()
	{
		// The inspector count is recorded here so resetCannon can restore what planeMgRoutine uses
		// up.
		startShots = planeMgShots;
		GenericMovementScript.OnStartFiring += HandleOnStartFiring;
	}

	void OnDisable ()
	{
		GenericMovementScript.OnStartFiring -= HandleOnStartFiring;
	}

	void HandleOnStartFiring (GenericMovementScript.MovementType movementType)
	{
	}

	/// <summary>
	/// Shows the muzzle at its Awake-time scale, shrinks it to zero over 0.1 seconds, then hides
	/// it.
	/// </summary>
	void animateMuzzle ()
	{
		Muzzle.SetActive (true);
		Muzzle.transform.localScale = MuzzleScale;
		LeanTween.scale (Muzzle, Vector3.zero, 0.1f).setOnComplete (onMuzzleComplete);
	}

	void onMuzzleComplete ()
	{
		Muzzle.SetActive (false);
	}

	IEnumerator hcMgRoutine ()
	{
		while (!player.isPlayerDead()) {
			animateMuzzle ();
			Methods.playSound(fireSound);
			player.setDamage (damage);
			yield return new WaitForSeconds (fireRate);
		}
	}

	IEnumerator hcRocketRoutine ()
	{
		while (!player.isPlayerDead()) {
			animateMuzzle ();
			Methods.playSound(fireSound);
			RocketScript tmp = PoolHandler.Instance.getRocket(transform.position);
			tmp.transform.LookAt(player.transform.position);
			tmp.fire (damage);

			yield return new WaitForSeconds (fireRate);
		}
	}

	void planeRocketRoutine(){
		animateMuzzle ();
		RocketScript tmp = PoolHandler.Instance.getRocket(fireTransform.position);
		tmp.transform.LookAt(player.transform.position);
		tmp.fire (damage);
		Methods.playSound(fireSound);
	}

	IEnumerator planeMgRoutine ()
	{
		// Fires exactly planeMgShots shots, e.g. 3 shots at fireRate 0.5 take about 1.5 seconds; a
		// count of zero fires nothing.
		while (planeMgShots != 0) {
			planeMgShots--;
			animateMuzzle ();
			Methods.playSound(fireSound);
			player.setDamage (damage);
			
			yield return new WaitForSeconds (fireRate);
		}
	}

	public void hcFire ()
	{
		switch (Gun) {
		case GunType.MachineGun:
			StartCoroutine ("hcMgRoutine");
			break;
		case GunType.Rocket:
			StartCoroutine ("hcRocketRoutine");
			break;
		default:
			break;
		}
	}

	public void planeFire (GenericMovementScript.MovementType mType)
	{
		// PlaneRotate planes use the helicopter machine-gun routine, which fires until the player
		// dies or stopFire is called.
		if (mType == GenericMovementScript.MovementType.PlaneRotate) {
			StartCoroutine ("hcMgRoutine");
		} else
			switch (Gun) {
			case GunType.MachineGun:
				StartCoroutine ("planeMgRoutine");
				break;
			case GunType.Rocket:
				planeRocketRoutine();
				break;
			default:
				break;
			}
	}

	public void stopFire ()
	{
		if (EnemyType == PlaneType.Helicopter) {
			StopCoroutine ("hcMgRoutine");
			StopCoroutine ("hcRocketRoutine");
		} else {
			StopCoroutine ("planeMgRoutine");
			StopCoroutine("hcMgRoutine");
		}
	}
}
