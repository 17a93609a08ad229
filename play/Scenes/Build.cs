// Small helpers the scene builders share. UI panels that slide in and out (AnimateTweenUsingPositionArray) show at
// Positions[0], the screen's centre, and hide at Positions[1], far above the screen, where `show` doesn't list them.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
	public static readonly Vector3 Hidden = new Vector3(0, 5000, 0);

	/// <summary>A new object under parent with the given components.</summary>
	public static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		var g = new GameObject(name, components);
		if (parent != null) g.transform.SetParent(parent, false);
		return g;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

	public static Text Text(string name, Transform parent, string text = "")
	{
		var t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>A panel mover, shown or hidden to begin with.</summary>
	public static AnimateTweenUsingPositionArray Panel(string name, Transform parent, bool shown = false)
	{
		var p = Add<AnimateTweenUsingPositionArray>(name, parent);
		p.Positions = new[] { Vector3.zero, Hidden };
		p.transform.localPosition = shown ? Vector3.zero : Hidden;
		return p;
	}
}
