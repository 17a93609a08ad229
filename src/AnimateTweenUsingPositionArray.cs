/*
 * Slides its object between the local positions in Positions: index 0 is where the panel shows,
 * index 1 where it hides. A delayed move waits in a coroutine, so StopAllCoroutines cancels a move
 * that has not started yet. The flag moves on unscaled time, for panels that run during slow motion.
 */
using System;
using System.Collections;
using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] Positions = new Vector3[2];
	public float TweenTime = 0.5f;

	public void InAnimation()
	{
		MoveToPostion(0);
	}

	public void OutAnimation()
	{
		MoveToPostion(1);
	}

	public void MoveToPostion(int index)
	{
		MoveToPostion(index, false, 0f, null);
	}

	public void MoveToPostion(int index, bool ignoreTimeScale, float delay, Action onComplete = null)
	{
		if (delay > 0f)
			StartCoroutine(MoveAfter(index, ignoreTimeScale, delay, onComplete));
		else
			Move(index, ignoreTimeScale, onComplete);
	}

	IEnumerator MoveAfter(int index, bool ignoreTimeScale, float delay, Action onComplete)
	{
		if (ignoreTimeScale)
			yield return new WaitForSecondsRealtime(delay);
		else
			yield return new WaitForSeconds(delay);
		Move(index, ignoreTimeScale, onComplete);
	}

	void Move(int index, bool ignoreTimeScale, Action onComplete)
	{
		LTDescr tween = LeanTween.moveLocal(gameObject, Positions[index], TweenTime).setUseEstimatedTime(ignoreTimeScale);
		if (onComplete != null)
			tween.setOnComplete(onComplete);
	}
}
