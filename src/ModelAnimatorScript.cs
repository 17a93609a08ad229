/*
 * Plays an enemy model's animations: playAnim sets the Animator's "State" to the state's number.
 */
using UnityEngine;

public class ModelAnimatorScript : MonoBehaviour
{
	private Animator animator;

	public Animator getAnimator
	{
		get
		{
			if (animator == null)
				animator = GetComponentInChildren<Animator>();
			return animator;
		}
	}

	public void playAnim(ANIMSTATES.Infantry state)
	{
		getAnimator.SetInteger("State", (int)state);
	}
}
