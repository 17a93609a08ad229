// The scenes: one builder a scene name (a [Scene] class under play/Scenes/), then the inspector data from play/data/<Type>.json
// and the editor's saved references (empty object fields get the scene's component of that type or a blank placeholder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>Marks a static class with `public static void Build(string sceneName)` as the builder of a scene
/// (Prefix: of every scene named the prefix followed by a number, e.g. "Level" for Level1, Level2...).</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class SceneAttribute : Attribute
{
	public readonly string Name;
	public bool Prefix { get; set; }
	public SceneAttribute(string name) { Name = name; }
}

public static class Scenes
{
	public const string PlaceholderRoot = "[placeholders]";
	static List<(SceneAttribute at, MethodInfo build)> builders;

	public static void Register()
	{
		builders = typeof(Scenes).Assembly.GetTypes().Select(t => (at: t.GetCustomAttribute<SceneAttribute>(), build: t.GetMethod("Build", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			.Where(b => b.at != null && b.build != null).ToList();
		EngineHost.BuildScenes.Clear();
		EngineHost.BuildScenes.Add(Host.FirstScene);
		EngineHost.BuildScenes.AddRange(builders.Where(b => !b.at.Prefix && b.at.Name != Host.FirstScene).Select(b => b.at.Name).OrderBy(n => n, StringComparer.Ordinal));
		EngineHost.SceneBuilder = Build;
	}

	static MethodInfo Find(string name) =>
		builders.Where(b => !b.at.Prefix && b.at.Name == name).Select(b => b.build).FirstOrDefault()
		?? builders.Where(b => b.at.Prefix && name.Length > b.at.Name.Length && name.StartsWith(b.at.Name, StringComparison.Ordinal) && name.Substring(b.at.Name.Length).All(char.IsDigit)).Select(b => b.build).FirstOrDefault();

	static void Build(string name)
	{
		var b = Find(name);
		DropBlanks();
		if (b == null) { Console.WriteLine("Scene " + name + " has no builder: loaded empty"); return; }
		try { b.Invoke(null, new object[] { name }); }
		catch (TargetInvocationException e) { EngineHost.Report(e.InnerException, "Scene " + name); }
		Wire();
	}

	// ---- inspector data and the editor's saved references ----
	static Transform placeholders;
	static Component owner;
	static readonly List<(Component owner, GameObject blank)> blanks = new List<(Component, GameObject)>();
	static readonly Dictionary<string, string> dataCache = new Dictionary<string, string>();
	static readonly Dictionary<object, string> dataFile = new Dictionary<object, string>();

	/// <summary>Gives one object its own inspector data, play/data/&lt;file&gt;.json, instead of its type's.</summary>
	public static void DataFrom(object target, string file) { dataFile[target] = file; }

	/// <summary>Applies play/data/&lt;Type&gt;.json the way JsonUtility.FromJsonOverwrite would (serialized fields only).</summary>
	public static void ApplyData(object target)
	{
		if (!dataFile.TryGetValue(target, out var name)) name = target.GetType().Name;
		if (!dataCache.TryGetValue(name, out var json))
		{
			var path = Path.Combine(AppContext.BaseDirectory, "data", name + ".json");
			dataCache[name] = json = File.Exists(path) ? File.ReadAllText(path) : null;
		}
		if (json != null) JsonConvert.PopulateObject(json, target, Json);
	}
	static readonly JsonSerializerSettings Json = new JsonSerializerSettings { ContractResolver = new FieldsResolver(), ObjectCreationHandling = ObjectCreationHandling.Replace };
	class FieldsResolver : DefaultContractResolver
	{
		protected override List<MemberInfo> GetSerializableMembers(Type t) =>
			Fields(t).Where(f => !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)).Cast<MemberInfo>().ToList();
		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
		{
			var p = base.CreateProperty(member, ms); p.Readable = p.Writable = true; return p;
		}
	}
	static IEnumerable<FieldInfo> Fields(Type t)
	{
		for (; t != null && t != typeof(object) && !(t.Assembly == typeof(UnityEngine.Object).Assembly && (t.Namespace ?? "").StartsWith("UnityEngine")); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (EngineHost.IsSerialized(f)) yield return f;
	}

	static readonly HashSet<(object, string)> leftEmpty = new HashSet<(object, string)>();
	/// <summary>Keeps the named fields of a builder's object empty, as inspector fields nobody assigned are, instead of wiring them.</summary>
	public static void LeaveEmpty(object target, params string[] fields) { foreach (var f in fields) leftEmpty.Add((target, f)); }

	/// <summary>Gives each empty field of the given component types its own new object, named after the field, under parent
	/// (where the wiring would hand it the scene's first component of that type).</summary>
	public static void Blanks(Component c, Transform parent, params Type[] types)
	{
		foreach (var f in Fields(c.GetType()))
			if (types.Contains(f.FieldType) && !leftEmpty.Contains((c, f.Name)) && f.GetValue(c) as UnityEngine.Object == null)
			{
				var g = new GameObject(f.Name, f.FieldType);
				g.transform.SetParent(parent, false);
				f.SetValue(c, g.GetComponent(f.FieldType));
			}
	}

	static void Wire()
	{
		var queue = new Queue<Component>(EngineHost.NewComponents);
		foreach (var c in queue) ApplyData(c);
		var done = new HashSet<Component>();
		while (queue.Count > 0)
		{
			var c = queue.Dequeue();
			if (c.Equals(null) || !done.Add(c)) continue;
			owner = c;
			Fill(c, queue, 0);
			foreach (var n in EngineHost.NewComponents) if (!done.Contains(n) && !queue.Contains(n)) { ApplyData(n); queue.Enqueue(n); }
		}
		leftEmpty.Clear();
		dataFile.Clear();
	}

	static void Fill(object target, Queue<Component> queue, int depth)
	{
		foreach (var f in Fields(target.GetType()))
		{
			if (leftEmpty.Contains((target, f.Name))) continue;
			var ft = f.FieldType; var v = f.GetValue(target);
			if (typeof(UnityEngine.Object).IsAssignableFrom(ft))
			{
				if (v is UnityEngine.Object o && o != null) continue;
				var p = Placeholder(ft, f.Name);
				if (p != null) f.SetValue(target, p);
			}
			else if (v == null)
			{
				if (ft == typeof(string)) f.SetValue(target, "");
				else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
				else if (typeof(IList).IsAssignableFrom(ft)) f.SetValue(target, Activator.CreateInstance(ft));
				else if (!ft.IsValueType && depth < 5) { var n = Activator.CreateInstance(ft, true); f.SetValue(target, n); Fill(n, queue, depth + 1); }
			}
			else if (depth < 5 && !ft.IsValueType && ft != typeof(string))
			{
				if (v is IList l) { foreach (var e in l) if (e != null && !(e is UnityEngine.Object) && !(e is string) && !e.GetType().IsPrimitive && !e.GetType().IsEnum) Fill(e, queue, depth + 1); }
				else Fill(v, queue, depth + 1);
			}
		}
	}

	static readonly Dictionary<Type, Type> Concrete = new Dictionary<Type, Type> {
		{ typeof(Collider), typeof(BoxCollider) }, { typeof(Renderer), typeof(MeshRenderer) }, { typeof(UnityEngine.UI.Graphic), typeof(UnityEngine.UI.Image) },
		{ typeof(UnityEngine.UI.MaskableGraphic), typeof(UnityEngine.UI.Image) }, { typeof(Texture), typeof(Texture2D) } };

	/// <summary>What the editor's saved reference would give: the scene's first component of the type, or a blank placeholder.</summary>
	static UnityEngine.Object Placeholder(Type t, string name)
	{
		if (t == typeof(UnityEngine.Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
		if (Concrete.TryGetValue(t, out var ct)) t = ct;
		if (t == typeof(GameObject)) return NewObject(name, false);
		if (typeof(Transform).IsAssignableFrom(t)) return NewObject(name, t == typeof(RectTransform)).transform;
		if (typeof(Component).IsAssignableFrom(t))
		{
			var existing = EngineHost.NewComponents.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.Equals(null));
			if (existing != null) return existing;
			if (t.IsAbstract) return null;
			return NewObject(name, false).AddComponent(t);
		}
		if (t.IsAbstract) return null;
		if (typeof(ScriptableObject).IsAssignableFrom(t)) return ScriptableObject.CreateInstance(t);
		var a = (UnityEngine.Object)Activator.CreateInstance(t, true); a.name = name; return a;
	}
	static GameObject NewObject(string name, bool rect)
	{
		if (placeholders == null || placeholders.Equals(null)) { placeholders = new GameObject(PlaceholderRoot).transform; UnityEngine.Object.DontDestroyOnLoad(placeholders); }
		var g = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		g.transform.SetParent(placeholders, false);
		blanks.Add((owner, g));
		return g;
	}

	/// <summary>A blank placeholder stands in for a prefab or a scene object, so it lives as long as the object it was handed to:
	/// those of objects the scene load destroyed go, those of kept objects (DontDestroyOnLoad, SingeltonBase) stay.</summary>
	static void DropBlanks()
	{
		var gone = new HashSet<GameObject>();
		foreach (var (o, g) in blanks)
			if (o == null || gone.Contains(o.gameObject)) { gone.Add(g); if (g != null) g.SetActive(false); UnityEngine.Object.Destroy(g); }
		blanks.RemoveAll(b => gone.Contains(b.blank));
	}
}
