/*
 * Takes the player's bullets for a character (it sits on the character or above its hit
 * colliders). GetExpectedDamage says what a shot through that RaycastHit would do, and OnHit does
 * exactly that: the rifle's damage (Constants.BulletDamage), cut in proportion beyond the rifle's
 * range (the distance from the shooter to the hit point against the selected gun's range in
 * metres); a Hit_Head collider makes it a killing head shot. Without armor piercing a worn helmet
 * stops a head shot (and is knocked off) and worn body armor stops a body shot.
 */
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
	public int GetExpectedDamage (RaycastHit hit, Vector3 shooterPos)
	{
		Hit_Head head = hit.collider.GetComponent<Hit_Head> ();
		if (StoppedByProps (head))
			return 0;
		float damage = Constants.BulletDamage;
		float range = SingeltonBase<GunInfoManager>.Instance.GetSelectedGunAttributeValueByAttributeId (true, (int)GunShopController.GunAttributes.Range);
		float distance = Vector3.Distance (shooterPos, hit.point);
		if (range > 0f && distance > range)
			damage *= range / distance;
		if (head)
			return head.HeadDamage (Mathf.RoundToInt (damage), hit.collider.GetComponentInParent<DamageManager> ());
		return Mathf.RoundToInt (damage);
	}

	public void OnHit (RaycastHit hit, Vector3 shooterPos)
	{
		DamageManager target = hit.collider.GetComponentInParent<DamageManager> ();
		Hit_Head head = hit.collider.GetComponent<Hit_Head> ();
		int damage = GetExpectedDamage (hit, shooterPos);
		if (StoppedByProps (head) && head)
			GetComponentInParent<BodyPropManager> ().Helmet.SetActive (false);
		if (head)
			head.OnHit (target, damage);
		target.TakeDamage (damage, true);
	}

	bool StoppedByProps (Hit_Head head)
	{
		BodyPropManager props = GetComponentInParent<BodyPropManager> ();
		if (Constants.isArmorPiercingOn || !props)
			return false;
		GameObject prop = head ? props.Helmet : props.Armor;
		return prop && prop.activeSelf;
	}
}
