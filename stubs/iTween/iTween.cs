// Stand-in for iTween (Pixelplacement): Hashtable-driven tweens run by a component on the tweened object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three ease types; iTween's own EaseType has many more, such as easeInQuad and spring.
	/// </summary>
	public enum EaseType { easeOutExpo, easeOutCirc, linear }

	string kind;
	Hashtable args;
	float time, delay, passed;
	EaseType ease;
	bool local, begun;
	Vector3 from, to;
	float valueFrom, valueTo;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2);
		// An odd trailing argument is dropped here; iTween's Hash logs an error and returns null
		// for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLower()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", Hash("scale", scale, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	// A new move or scale replaces the one of that kind already on the object; value tweens run side by side.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind && kind != "value") { old.enabled = false; Destroy(old); }
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		t.ease = args.Contains("easetype") ? (args["easetype"] is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)args["easetype"], true) : (EaseType)args["easetype"]) : EaseType.easeOutExpo;
		t.local = args.Contains("islocal") && (bool)args["islocal"];
	}

	void Begin()
	{
		begun = true;
		if (kind == "value") {
			valueFrom = Convert.ToSingle(args["from"]);
			valueTo = Convert.ToSingle(args["to"]);
			return;
		}
		from = kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position;
		to = from;
		object goal = args[kind == "scale" ? "scale" : "position"];
		if (goal is Transform) to = local ? ((Transform)goal).localPosition : ((Transform)goal).position;
		else if (goal != null) to = (Vector3)goal;
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
	}

	void Update()
	{
		if (!begun) {
			if ((delay -= Time.deltaTime) > 0f) return;
			Begin();
		}
		passed += Time.deltaTime;
		bool end = passed >= time;
		float e = end ? 1f : Ease(passed / time);
		if (kind == "value") {
			GameObject receiver = args.Contains("onupdatetarget") ? (GameObject)args["onupdatetarget"] : gameObject;
			if (args.Contains("onupdate")) Send(receiver, (string)args["onupdate"], valueFrom + (valueTo - valueFrom) * e);
		} else {
			Vector3 v = from + (to - from) * e;
			if (kind == "scale") transform.localScale = v;
			else if (local) transform.localPosition = v;
			else transform.position = v;
		}
		if (end) { enabled = false; Destroy(this); }
	}

	float Ease(float t)
	{
		switch (ease) {
		case EaseType.linear: return t;
		case EaseType.easeOutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
		default: return 1f - Mathf.Pow(2f, -10f * t);
		}
	}

	// Calls the named one-argument method, whatever its access, on each component of the receiver.
	static void Send(GameObject receiver, string method, float value)
	{
		if (receiver == null) return;
		foreach (MonoBehaviour c in receiver.GetComponents<MonoBehaviour>())
			for (Type ty = c.GetType(); ty != null && ty != typeof(MonoBehaviour); ty = ty.BaseType) {
				var m = ty.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
				if (m == null || m.GetParameters().Length != 1) continue;
				Type p = m.GetParameters()[0].ParameterType;
				m.Invoke(c, new object[] { p.IsAssignableFrom(typeof(float)) ? (object)value : Convert.ChangeType(value, p) });
				break;
			}
	}
}
