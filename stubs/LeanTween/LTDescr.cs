// Stand-in for LeanTween's LTDescr (Dented Pixel): one running tween and its chained options.
using System;
using UnityEngine;

public class LTDescr
{
	internal enum Kind { Move, MoveLocal, MoveLocalX, MoveLocalY, Scale, ScaleX, ScaleY, Rotate, RotateZ }

	internal readonly Transform trans;
	internal readonly Kind kind;
	internal Action onComplete;
	internal bool useEstimatedTime, done;
	readonly float time;
	Vector3 from, to;
	float delay, passed;
	bool started, pingPong, backwards;
	int loops;
	LeanTweenType ease = LeanTweenType.linear;

	internal LTDescr(Transform trans, Kind kind, Vector3 to, float time)
	{
		this.trans = trans; this.kind = kind; this.to = to; this.time = time;
	}

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
	// loops: full cycles (there and back for ping-pong) before the tween ends; -1 repeats for ever.
	public LTDescr setLoopPingPong(int loops = -1) { pingPong = true; this.loops = loops; return this; }
	public LTDescr setLoopClamp(int loops = -1) { pingPong = false; this.loops = loops; return this; }

	// Advances by dt; true when the tween has ended (the object then holds its final value exactly).
	internal bool step(float dt)
	{
		if (!started) {
			if ((delay -= dt) > 0f) return false;
			dt = -delay;
			started = true;
			from = read();
			if (kind == Kind.Rotate) to = new Vector3(closestRot(from.x, to.x), closestRot(from.y, to.y), closestRot(from.z, to.z));
			else if (kind == Kind.RotateZ) to.x = closestRot(from.x, to.x);
		}
		if (time <= 0f) { write(to); return loops >= 0; }
		passed += dt;
		while (passed >= time) {
			passed -= time;
			if (loops == 0 || (!pingPong || backwards) && loops == 1) { write(pingPong ? from : to); return true; }
			if (pingPong) {
				backwards = !backwards;
				if (!backwards && loops > 0) loops--;
			} else if (loops > 0) loops--;
		}
		float t = passed / time;
		write(from + (to - from) * Ease(ease, backwards ? 1f - t : t));
		return false;
	}

	static float closestRot(float from, float to)
	{
		float d = Mathf.Repeat(to - from + 180f, 360f) - 180f;
		return from + d;
	}

	Vector3 read()
	{
		switch (kind) {
		case Kind.Move: return trans.position;
		case Kind.MoveLocal: return trans.localPosition;
		case Kind.MoveLocalX: return new Vector3(trans.localPosition.x, 0f, 0f);
		case Kind.MoveLocalY: return new Vector3(trans.localPosition.y, 0f, 0f);
		case Kind.Scale: return trans.localScale;
		case Kind.ScaleX: return new Vector3(trans.localScale.x, 0f, 0f);
		case Kind.ScaleY: return new Vector3(trans.localScale.y, 0f, 0f);
		case Kind.Rotate: return trans.eulerAngles;
		default: return new Vector3(trans.eulerAngles.z, 0f, 0f);
		}
	}

	void write(Vector3 v)
	{
		Vector3 p = trans.localPosition, s = trans.localScale, e = trans.eulerAngles;
		switch (kind) {
		case Kind.Move: trans.position = v; break;
		case Kind.MoveLocal: trans.localPosition = v; break;
		case Kind.MoveLocalX: trans.localPosition = new Vector3(v.x, p.y, p.z); break;
		case Kind.MoveLocalY: trans.localPosition = new Vector3(p.x, v.x, p.z); break;
		case Kind.Scale: trans.localScale = v; break;
		case Kind.ScaleX: trans.localScale = new Vector3(v.x, s.y, s.z); break;
		case Kind.ScaleY: trans.localScale = new Vector3(s.x, v.x, s.z); break;
		case Kind.Rotate: trans.eulerAngles = v; break;
		default: trans.eulerAngles = new Vector3(e.x, e.y, v.x); break;
		}
	}

	// The share of the way covered at t (0..1); back and spring overshoot.
	static float Ease(LeanTweenType type, float t)
	{
		switch (type) {
		case LeanTweenType.easeInQuad: return t * t;
		case LeanTweenType.easeInBack: return t * t * (2.70158f * t - 1.70158f);
		// At exactly t = 0 and t = 1 this stub gives 0 and 1. LeanTween's own expo curve gives
		// about 0.0005 and 0.9995 there. In between, the two curves agree.
		case LeanTweenType.easeInOutExpo:
			if (t <= 0f || t >= 1f) return t;
			return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
		case LeanTweenType.easeSpring:
			return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
		default: return t;
		}
	}
}
