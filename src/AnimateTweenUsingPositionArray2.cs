/*
 * A second copy of the panel mover, used by ScaleUpDown2: InAnimation slides the object to the
 * local position Positions[0], where it shows.
 */
using UnityEngine;

public class AnimateTweenUsingPositionArray2 : MonoBehaviour
{
	public Vector3[] Positions = new Vector3[2];
	public float TweenTime = 0.5f;

	public void InAnimation()
	{
		LeanTween.moveLocal(gameObject, Positions[0], TweenTime);
	}
}
