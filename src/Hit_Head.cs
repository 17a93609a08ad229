/*
 * Marks a character's head collider. A bullet in the head kills: it deals at least the health the
 * character has left. A killing head shot is counted in Constants.HeadShots (the gold reward of a
 * won mission), shown with the HUD's head-shot banner and makes the death a head-shot death.
 */
using UnityEngine;

public class Hit_Head : MonoBehaviour
{
	public int HeadDamage (int damage, DamageManager target)
	{
		return Mathf.Max (damage, target.hp);
	}

	public void OnHit (DamageManager target, int damage)
	{
		if (target.isCivilian || !target.WillDie (damage))
			return;
		target.HeadShot = true;
		Constants.HeadShots++;
		if (GameManager.Instance && GameManager.Instance.hudScript)
			GameManager.Instance.hudScript.ShowHeadShot ();
	}
}
