// The host: starts the first scene and turns typed commands (a player's touches) into calls on the game, stepping the engine's loop.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The scene loaded first. Scenes.Register also puts this name first in EngineHost.BuildScenes,
	/// ahead of the other builders' names in ordinal order.
	/// </summary>
	public const string FirstScene = "Splash";
	/// <summary>
	/// Numbers are parsed and formatted with the invariant culture, so "0.5" reads the same on
	/// every machine and output always uses a dot.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static int Main() => Run(Console.In, Console.Out);

	/// <summary>Runs the game from the first scene on the commands read from input until `quit` or end of input.</summary>
	public static int Run(TextReader input, TextWriter output)
	{
		// Game code and the command messages both write through Console. Console is redirected to
		// the caller's writer and restored in the finally block, even when the run throws.
		var oldOut = Console.Out;
		Console.SetOut(output);
		try
		{
			EngineHost.Reset();
			// Register must come before LoadScene, because it installs Scenes.Build as
			// EngineHost.SceneBuilder and fills the build scene list that the load uses.
			Scenes.Register();
			UnityEngine.SceneManagement.SceneManager.LoadScene(FirstScene);
			EngineHost.Step();
			string line;
			while ((line = input.ReadLine()) != null)
			{
				// A null separator array splits on any whitespace, and RemoveEmptyEntries drops
				// repeats. For example, "  tap   A.B " gives ["tap", "A.B"]. A blank line gives an
				// empty array and is skipped.
				var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				if (w[0] == "quit") break;
				// A failing command prints "word: message" and the loop goes on, so a missing
				// number (`wait` with no argument) does not end the run.
				try { Command(w); }
				catch (Exception e) { Console.WriteLine(w[0] + ": " + e.Message); }
			}
			return 0;
		}
		finally { Console.Out.Flush(); Console.SetOut(oldOut); }
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			// All words after the target are joined back with single spaces into one argument. For
			// example, "tap Shop.Buy Gold Pack" calls Buy with "Gold Pack".
			case "tap": if (w.Length < 2) throw new ArgumentException("usage: tap Type.Method [argument]"); Tap(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
			case "drag": Drag(float.Parse(w[1], Inv), float.Parse(w[2], Inv)); break;
			case "wait": EngineHost.Run(float.Parse(w[1], Inv)); break;
			case "show": Show(); break;
			default: Console.WriteLine("Unknown command: " + w[0] + " (tap, drag, wait, show, quit)"); break;
		}
	}

	/// <summary>The active component of a type given by its simple name (the game's types first, then the stand-ins');
	/// "Type#n" is the n-th of them (e.g. the third mission button of a list).</summary>
	public static Component Active(string typeName)
	{
		// The part after '#' picks which match to return: "Sniper3DLevelWindow#3" gives n = 3. A
		// '#' at index 0 is not split. Skip with n - 1 ≤ 0 returns the first match.
		int n = 1, hash = typeName.IndexOf('#');
		if (hash > 0) { n = int.Parse(typeName.Substring(hash + 1), Inv); typeName = typeName.Substring(0, hash); }
		var t = FindType(typeName) ?? throw new ArgumentException("no type " + typeName);
		// A component counts only when its object is active in the hierarchy and, if it is a
		// Behaviour, enabled. The result is null when fewer than n components match.
		return EngineHost.AllObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents(t))
			.Where(c => !(c is Behaviour b) || b.enabled).Skip(n - 1).FirstOrDefault();
	}

	public static Type FindType(string name)
	{
		// The game's assembly is searched before the engine's, so a game type shadows an engine
		// type with the same simple name. Only Component types match.
		foreach (var a in new[] { typeof(SingeltonBase<>).Assembly, typeof(UnityEngine.Object).Assembly })
		{
			var t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			if (t != null) return t;
		}
		return null;
	}

	/// <summary>What a button wired in the editor does: calls the method, whatever its access, then steps one frame.</summary>
	public static void Tap(string target, string arg)
	{
		int dot = target.LastIndexOf('.');
		if (dot < 0) throw new ArgumentException("usage: tap Type.Method [argument]");
		string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
		var c = Active(typeName);
		if (c == null) { Console.WriteLine("tap: no active " + typeName); return; }
		var button = c.GetComponent<UnityEngine.UI.Button>();
		// A non-interactable button still costs a frame, like a touch that lands on a disabled
		// button.
		if (button != null && !button.interactable) { Console.WriteLine("tap: " + typeName + "'s button is not interactable"); EngineHost.Step(); return; }
		MethodInfo m = null;
		// Each base type is searched in turn with DeclaredOnly, so private methods of base classes
		// are found, and the most derived declaration wins. Methods match by name and parameter
		// count only: 0 without an argument, 1 with one.
		for (var t = c.GetType(); m == null && t != null; t = t.BaseType)
			m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
		if (m == null) { Console.WriteLine("tap: " + typeName + " has no method " + method + (arg == null ? "()" : "(argument)")); return; }
		// Methods on InAppHandler itself, and any method subscribed to one of its static delegate
		// fields, are refused.
		if (c is InAppHandler || BillingListener(m)) { Console.WriteLine("tap: " + target + " is billing's result, which no touch reaches (only a purchase billing completes)"); return; }
		object value = null;
		if (arg != null)
		{
			var pt = m.GetParameters()[0].ParameterType;
			// An enum argument is parsed by name, ignoring case. A string is passed as is. Any
			// other type goes through ChangeType, so "2" becomes an int 2 and "0.5" a float.
			value = pt.IsEnum ? Enum.Parse(pt, arg, true) : pt == typeof(string) ? arg : Convert.ChangeType(arg, pt, Inv);
		}
		EngineHost.Call(m.IsStatic ? null : c, m, value);
		EngineHost.Step();
	}

	/// <summary>A method InAppHandler's purchase events call now.</summary>
	static bool BillingListener(MethodInfo m) =>
		typeof(InAppHandler).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Select(f => f.GetValue(null) as Delegate)
			.Where(d => d != null).SelectMany(d => d.GetInvocationList()).Any(d => d.Method == m);

	/// <summary>A finger drag through the FingerGestures stand-in, then one frame.</summary>
	public static void Drag(float dx, float dy)
	{
		var d = (DragRecognizer)Active(nameof(DragRecognizer));
		if (d == null) Console.WriteLine("drag: no active DragRecognizer");
		else d.Drag(new Vector2(dx, dy));
		// A frame is stepped even when no recognizer is active.
		EngineHost.Step();
	}

	/// <summary>The screen in words: the scene, the texts shown, and in a mission each target seen from the crosshair.</summary>
	public static void Show()
	{
		Console.WriteLine("Scene: " + EngineHost.ActiveScene);
		var live = EngineHost.AllObjects.Where(g => g.activeInHierarchy && g.transform.root.name != Scenes.PlaceholderRoot).ToList();
		foreach (var g in live)
		{
			// This hides the panels parked at Build.Hidden (y = 5000).
			if (Mathf.Abs(g.transform.position.x) > 3000 || Mathf.Abs(g.transform.position.y) > 3000) continue; // off the screen
			var text = g.GetComponent<UnityEngine.UI.Text>();
			if (text != null && text.enabled) Console.WriteLine("Text " + g.name + ": " + text.text);
			var mesh = g.GetComponent<TextMesh>();
			if (mesh != null) Console.WriteLine("Text " + g.name + ": " + mesh.text);
			var bar = g.GetComponent<UnityEngine.UI.Image>();
			// Only Filled images are shown, as a rounded percentage. For example, a fillAmount of
			// 0.376 prints "38%".
			if (bar != null && bar.enabled && bar.type == UnityEngine.UI.Image.Type.Filled) Console.WriteLine("Bar " + g.name + ": " + Mathf.RoundToInt(bar.fillAmount * 100) + "%");
		}
		var cam = Camera.main ?? Camera.allCameras.FirstOrDefault();
		// A target is anything tagged as an enemy, or any object carrying a component named
		// DamageManager.
		var targets = live.Where(g => g.CompareTag("enemy") || g.CompareTag("TutorialEnemy") || g.GetComponent("DamageManager") != null).ToList();
		if (cam != null && targets.Count > 0) Console.WriteLine(string.Format(Inv, "View: {0:0.#}° wide", cam.fieldOfView));
		foreach (var g in targets)
		{
			string s = "Target " + g.name;
			var dm = g.GetComponent("DamageManager");
			// hp is read by reflection, first as a field and then as a property, whatever its
			// access. It is omitted when neither exists.
			var hp = dm?.GetType().GetField("hp", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(dm)
				?? dm?.GetType().GetProperty("hp", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(dm);
			if (hp != null) s += " hp " + Convert.ToString(hp, Inv);
			if (cam != null)
			{
				var col = g.GetComponent<Collider>();
				// The offset to the collider's centre (or to the object's position if it has no
				// collider) is rotated into the camera's frame: x is right, y is up, z is forward.
				var v = Quaternion.Inverse(cam.transform.rotation) * ((col != null ? col.bounds.center : g.transform.position) - cam.transform.position);
				// For example, v = (1, 0, 1) gives h = 45 (printed "45.0° right"), up = 0 and a
				// distance of 1.4 m.
				float h = Mathf.Atan2(v.x, v.z) * Mathf.Rad2Deg, up = Mathf.Atan2(v.y, Mathf.Sqrt(v.x * v.x + v.z * v.z)) * Mathf.Rad2Deg;
				s += string.Format(Inv, ": {0:0.0} m, {1:0.0}° {2}, {3:0.0}° {4}", v.magnitude, Math.Abs(h), h < 0 ? "left" : "right", Math.Abs(up), up < 0 ? "down" : "up");
			}
			Console.WriteLine(s);
		}
	}
}
