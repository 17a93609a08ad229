/*
 * Declares a serializable set of tween settings (duration, delay and easing) and an empty
 * MonoBehaviour named BaseTween.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TransitionParams
{
	public float duration;

	public float delay;

	public EaseType easing;
}

public class BaseTween : MonoBehaviour
{
}
