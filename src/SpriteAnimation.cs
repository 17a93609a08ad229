/*
 * Plays a list of sprites on this object's UI Image, showing one frame every delay seconds after
 * an initial startDelay. After the last frame it either restarts after loopDelay or stays on that
 * frame. Every pass also starts a timer that disables the Image after DisableTime seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UnityEngine.UI.Image))]
public class SpriteAnimation : MonoBehaviour
{
	public Sprite[] animationFrames;

	private UnityEngine.UI.Image _image;

	private int frameIndex;

	public float delay = 0.1f;

	public float loopDelay;

	public bool isLoop = true;

	public float startDelay;

	public float DisableTime = 9999f;

	private void Start()
	{
		_image = GetComponent<UnityEngine.UI.Image>();
		StartCoroutine(Animate());
	}

	private void Update()
	{
	}

	private IEnumerator Animate()
	{
		yield return new WaitForSeconds(startDelay);
		while (true)
		{
			yield return new WaitForSeconds(delay);
			// Needs at least one sprite. With four frames and a delay of 0.1, the last frame shows
			// 0.4 s after startDelay, then the index resets to 0.
			_image.sprite = animationFrames[frameIndex];
			frameIndex++;
			if (frameIndex == animationFrames.Length)
			{
				frameIndex = 0;
				break;
			}
		}
		if (isLoop)
		{
			yield return new WaitForSeconds(loopDelay);
			// A restart waits startDelay again before its first frame, and each pass starts its
			// own disable timer.
			StartCoroutine(Animate());
		}
		StartCoroutine(disableAnim());
	}

	private IEnumerator disableAnim()
	{
		yield return new WaitForSeconds(DisableTime);
		GetComponent<UnityEngine.UI.Image>().enabled = false;
	}
}
