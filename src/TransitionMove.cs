/*
 * Move transition of the transition helper (Transitioner.cs, Easing.cs):
 * playForward waits transition.delay, then eases the local position from "from" to "to" over
 * transition.duration with transition.easing.
 */
using System.Collections;
using UnityEngine;

public class TransitionMove : BaseTween
{
	public Vector3 from;
	public Vector3 to;
	public TransitionParams transition = new TransitionParams();

	public void playForward()
	{
		StopAllCoroutines();
		StartCoroutine(Move(from, to));
	}

	IEnumerator Move(Vector3 start, Vector3 end)
	{
		transform.localPosition = start;
		yield return new WaitForSeconds(transition.delay);
		for (float t = 0f; t < transition.duration; t += Time.deltaTime)
		{
			transform.localPosition = Easing.changeVector3(start, end, t, transition.duration, transition.easing);
			yield return null;
		}
		transform.localPosition = end;
	}
}
