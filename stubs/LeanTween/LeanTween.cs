// Stand-in for LeanTween (Dented Pixel): the tweens the scripts start, advanced each frame by a hidden runner.
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
	/// <summary>
	/// This list is unbounded here; LeanTween itself keeps a fixed number of tween slots, set by
	/// LeanTween.init.
	/// </summary>
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTweenRunner runner;

	static LTDescr add(GameObject go, LTDescr.Kind kind, Vector3 to, float time)
	{
		if (runner == null) {
			tweens.Clear();
			GameObject r = new GameObject("~LeanTween");
			Object.DontDestroyOnLoad(r);
			runner = r.AddComponent<LeanTweenRunner>();
		}
		LTDescr d = new LTDescr(go.transform, kind, to, time);
		tweens.Add(d);
		return d;
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return add(gameObject, LTDescr.Kind.Move, to, time); }
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return add(gameObject, LTDescr.Kind.MoveLocal, to, time); }
	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return add(gameObject, LTDescr.Kind.MoveLocalX, new Vector3(to, 0f, 0f), time); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return add(gameObject, LTDescr.Kind.MoveLocalY, new Vector3(to, 0f, 0f), time); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return add(gameObject, LTDescr.Kind.Scale, to, time); }
	public static LTDescr scaleX(GameObject gameObject, float to, float time) { return add(gameObject, LTDescr.Kind.ScaleX, new Vector3(to, 0f, 0f), time); }
	public static LTDescr scaleY(GameObject gameObject, float to, float time) { return add(gameObject, LTDescr.Kind.ScaleY, new Vector3(to, 0f, 0f), time); }
	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return add(gameObject, LTDescr.Kind.Rotate, to, time); }
	public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return add(gameObject, LTDescr.Kind.RotateZ, new Vector3(to, 0f, 0f), time); }

	// Stops every tween of the object; their on-complete callbacks are not called.
	public static void cancel(GameObject gameObject)
	{
		for (int i = tweens.Count - 1; i >= 0; i--)
			if (tweens[i].trans == null || tweens[i].trans.gameObject == gameObject) { tweens[i].done = true; tweens.RemoveAt(i); }
	}

	// Advances the tweens that existed when the frame began; one started by a callback waits for the next frame.
	internal static void update()
	{
		LTDescr[] now = tweens.ToArray();
		foreach (LTDescr d in now) {
			if (d.done) continue;
			if (d.trans == null || d.step(d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime)) { d.done = true; tweens.Remove(d); }
			if (d.done && d.trans != null && d.onComplete != null) d.onComplete();
		}
	}
}

class LeanTweenRunner : MonoBehaviour
{
	void Update() { LeanTween.update(); }
}
