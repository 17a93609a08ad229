// Stand-in for the Unity engine's player loop, Time, coroutines, Invoke, scene loading (Application, SceneManager) and Debug.
// EngineHost is the host's side: it steps frames, builds scenes through SceneBuilder and resets the engine for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FixedStep = 0.02f;
		/// <summary>Builds the named scene; called during a load with AddComponent's Awake/OnEnable deferred until it returns.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Scene names in build order, for the level index OnLevelWasLoaded gets.</summary>
		public static readonly List<string> BuildScenes = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static int Seed = 1;
		public static string ActiveScene { get; private set; } = "";
		public static IEnumerable<GameObject> AllObjects => Live().ToList();
		/// <summary>Components created so far by the scene being built (their Awake/OnEnable still to come).</summary>
		public static IReadOnlyList<Component> NewComponents => pendingAwake;
		/// <summary>Whether a field is serialized as Unity's serializer would (public or [SerializeField], of a serializable type).</summary>
		public static bool IsSerialized(FieldInfo f) => !f.IsStatic && !f.IsDefined(typeof(NonSerializedAttribute), false) && Cloner.IsSerialized(f);

		internal static bool building, silent;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Component> pendingAwake = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Inv> invokes = new List<Inv>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static string pendingLoad;
		internal static List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		internal static int phase, levelIndex;
		internal class Inv { public MonoBehaviour owner; public string name; public float time, rate; }

		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.tr.root.go.asset);
		/// <summary>Makes a builder's object tree a prefab: out of the scene (never active, updated or found) but a template
		/// for Instantiate, whose copies are active as the prefab's root is. It goes with the scene.</summary>
		public static GameObject Prefab(GameObject root)
		{
			ChangeActive(root, () => { root.tr.SetParent(null); root.asset = true; });
			return root;
		}
		internal static IEnumerable<Object> FindAll(Type t)
		{
			var act = Live().Where(g => g.activeInHierarchy);
			return t.IsAssignableFrom(typeof(GameObject)) && t != typeof(Object) ? act : act.SelectMany(g => g.Alive).Where(t.IsInstanceOfType);
		}

		public static void Run(float unscaledSeconds) { for (int n = (int)Math.Round(unscaledSeconds / FixedStep); n > 0; n--) Step(); }

		public static void Step()
		{
			Time.Advance();
			phase = 0;
			for (int pass = 0; pass < 10; pass++)
			{
				var todo = behaviours.Where(b => b.live && !b.started).ToList();
				if (todo.Count == 0) break;
				foreach (var b in todo) if (b.live && !b.started) { b.started = true; Message(b, "Start"); }
			}
			phase = 1; if (Time.timeScale > 0) Each("FixedUpdate");
			phase = 2; Physics.Simulate(Time.deltaTime); Resume(1);
			phase = 3; Each("Update");
			phase = 4; RunInvokes();
			phase = 5; Resume(0);
			phase = 6; Each("LateUpdate");
			phase = 7; Resume(2);
			phase = 8;
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.Key, false); }
			foreach (var a in asyncLoads.ToList())
			{
				// Every async load here takes a fixed three frames (progress 0.3, 0.6, then 0.9)
				// and activates in the third frame if allowed, and at most one load finishes in a
				// frame; Unity's progress follows the real loading, though it also holds at 0.9
				// while activation is not allowed.
				a.progress = Math.Min(0.9f, a.progress + 0.3f);
				if (a.progress >= 0.9f && a.allowSceneActivation) { asyncLoads.Remove(a); LoadScene(a.scene); a.progress = 1; a.Finish(); break; }
			}
			if (pendingLoad != null) { var n = pendingLoad; pendingLoad = null; LoadScene(n); }
			coroutines.RemoveAll(c => c.done);
			phase = 0;
		}

		static void Each(string msg)
		{
			foreach (var b in behaviours.ToList()) if (b.live && b.started) Message(b, msg);
		}

		/// <summary>Loads a scene now: unloads what DontDestroyOnLoad doesn't keep, builds it, runs Awake/OnEnable, then OnLevelWasLoaded.</summary>
		public static void LoadScene(string name)
		{
			foreach (var g in objects.Where(g => !g.destroyed && g.tr.parent == null && !g.keep).ToList()) DestroyNow(g, true);
			objects.RemoveAll(g => g.destroyed);
			levelIndex = BuildScenes.IndexOf(name);
			ActiveScene = name;
			building = true;
			try { SceneBuilder?.Invoke(name); }
			catch (Exception e) { Report(e, "SceneBuilder(" + name + ")"); }
			finally { building = false; }
			var list = pendingAwake.ToList(); pendingAwake.Clear();
			foreach (var c in list) if (!c.destroyed && c.go.activeInHierarchy) c.Activate();
			foreach (var b in behaviours.ToList()) if (b.live) Message(b, "OnLevelWasLoaded", levelIndex);
			SceneManager.RaiseLoaded(new Scene(name));
		}
		internal static void RequestLoad(string name) { pendingLoad = name; }

		public static void Reset()
		{
			silent = true;
			try { foreach (var g in objects.ToList()) if (g.tr.parent == null) DestroyNow(g, true); }
			finally { silent = false; }
			objects.Clear(); behaviours.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); asyncLoads.Clear();
			pendingLoad = null; building = false; ActiveScene = ""; levelIndex = 0;
			Errors.Clear(); Time.Reset(); Random.InitState(Seed); PlayerPrefs.Load(); Physics.pairs.Clear();
		}

		// ---- lifetime ----
		internal static void QueueDestroy(Object o, float t) { destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
		internal static void DestroyNow(Object o, bool immediate)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				var tree = g.tr.Tree().ToList();
				foreach (var t in tree) foreach (var c in t.go.comps.ToList()) c.Deactivate();
				foreach (var t in tree) foreach (var c in t.go.comps.ToList()) if (c is MonoBehaviour m && m.awoken && !m.destroyed) Message(m, "OnDestroy");
				foreach (var t in tree) { foreach (var c in t.go.comps) Kill(c); t.go.destroyed = true; }
				g.tr.parentT?.children.Remove(g.tr);
				if (!immediate) objects.RemoveAll(x => x.destroyed);
			}
			else if (o is Component c)
			{
				if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
				c.Deactivate();
				if (c is MonoBehaviour m && m.awoken) Message(m, "OnDestroy");
				Kill(c); c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}
		static void Kill(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour m) { behaviours.Remove(m); Stop(m); invokes.RemoveAll(i => i.owner == (object)m); }
		}
		static void Stop(MonoBehaviour m) { foreach (var co in coroutines) if (co.owner == (object)m) co.done = true; }
		internal static void ChangeActive(GameObject g, Action change)
		{
			var tree = g.tr.Tree().ToList();
			var was = tree.Select(t => t.go.activeInHierarchy).ToList();
			change();
			for (int i = 0; i < tree.Count; i++)
				if (was[i] && !tree[i].go.activeInHierarchy)
					foreach (var c in tree[i].go.comps.ToList()) { c.Deactivate(); if (c is MonoBehaviour m) Stop(m); }
			for (int i = 0; i < tree.Count; i++)
				if (!was[i] && tree[i].go.activeInHierarchy)
					foreach (var c in tree[i].go.comps.ToList()) if (tree[i].go.activeInHierarchy) c.Activate();
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		/// <summary>Finds a method by name on the type or its bases, whatever its access (one parameter preferred when hasArg).</summary>
		public static MethodInfo FindMethod(Type t, string name, bool hasArg)
		{
			if (methods.TryGetValue((t, name, hasArg), out var m)) return m;
			for (var k = t; m == null && k != null && k != typeof(MonoBehaviour) && k != typeof(ScriptableObject) && k != typeof(object); k = k.BaseType)
			{
				var ms = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToList();
				m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms.FirstOrDefault();
			}
			return methods[(t, name, hasArg)] = m;
		}
		internal static bool Message(MonoBehaviour b, string name, object arg = null)
		{
			if (silent) return false;
			var m = FindMethod(b.GetType(), name, arg != null);
			if (m == null) return false;
			Call(b, m, arg); return true;
		}
		/// <summary>Calls a method as the engine does: exceptions are reported and swallowed, a returned IEnumerator runs as a coroutine.</summary>
		public static object Call(object target, MethodInfo m, object arg)
		{
			try
			{
				var r = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator e && target is MonoBehaviour mb) StartCo(mb, e, m.Name);
				return r;
			}
			catch (Exception e) { Report(e, m.DeclaringType.Name + "." + m.Name); return null; }
		}
		internal static bool Send(GameObject g, string name, object arg, bool liveOnly)
		{
			bool any = false;
			foreach (var b in g.comps.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && (!liveOnly || b.live)) any |= Message(b, name, arg);
			return any;
		}
		public static void Report(Exception ex, string where)
		{
			while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
			string line = "Exception in " + where + ": " + ex.GetType().Name + ": " + ex.Message;
			Errors.Add(line);
			Console.Out.Flush();
			Console.Error.WriteLine(line);
			var f = new StackTrace(ex, true).GetFrames().FirstOrDefault(x => { var a = x.GetMethod()?.DeclaringType?.Assembly.GetName().Name; return a != null && a != "Stubs" && !a.StartsWith("System") && !a.StartsWith("Microsoft") && a != "mscorlib"; });
			if (f != null) Console.Error.WriteLine("  at " + f.GetMethod().DeclaringType.FullName + "." + f.GetMethod().Name + (f.GetFileName() != null ? " (" + Path.GetFileName(f.GetFileName()) + ":" + f.GetFileLineNumber() + ")" : ""));
		}

		// ---- invokes ----
		internal static void AddInvoke(MonoBehaviour b, string name, float time, float rate)
		{
			if (FindMethod(b.GetType(), name, false) == null) { Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called."); return; }
			invokes.Add(new Inv { owner = b, name = name, time = Time.time + time, rate = rate });
		}
		static void RunInvokes()
		{
			foreach (var i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
			{
				if (!invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i); else i.time = Math.Max(i.time + i.rate, Time.time + (i.rate <= 0 ? 1e-6f : 0));
				if (!i.owner.destroyed) Message(i.owner, i.name);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCo(MonoBehaviour owner, IEnumerator e, string method)
		{
			if (e == null) return null;
			if (owner.destroyed || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, method = method ?? Name(e) };
			co.stack.Push(e); coroutines.Add(co);
			Advance(co);
			return co;
		}
		static string Name(IEnumerator e) { var n = e.GetType().Name; int a = n.IndexOf('<'), b = n.IndexOf('>'); return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n; }
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				var e = co.stack.Peek(); bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex, co.owner.GetType().Name + "." + Name(e)); co.done = true; return; }
				if (!more) { co.stack.Pop(); if (co.stack.Count == 0) co.done = true; continue; }
				var y = e.Current;
				if (y is IEnumerator n && !(y is CustomYieldInstruction)) { co.stack.Push(n); continue; }
				co.wait = y; co.frame = Time.frameCount; co.phase = phase;
				if (y is WaitForSeconds w) co.until = Time.time + w.seconds;
				return;
			}
		}
		static void Resume(int kind)
		{
			foreach (var co in coroutines.ToList())
			{
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				bool fresh = co.frame == Time.frameCount, ready;
				switch (co.wait)
				{
					case WaitForFixedUpdate _: ready = kind == 1 && (!fresh || co.phase <= 1); break;
					case WaitForEndOfFrame _: ready = kind == 2 && (!fresh || co.phase < 7); break;
					default:
						if (kind != 0 || fresh) { ready = false; break; }
						switch (co.wait)
						{
							case WaitForSeconds _: ready = Time.time >= co.until; break;
							case Coroutine c: ready = c.done; break;
							case AsyncOperation a: ready = a.isDone; break;
							case CustomYieldInstruction y: ready = !y.keepWaiting; break;
							default: ready = true; break;
						}
						break;
				}
				if (ready) Advance(co);
			}
		}
	}

	public static class Time
	{
		static double t, ut;
		static float scale = 1;
		internal static int frames;
		public static float time => (float)t;
		/// <summary>
		/// Every frame here is one FixedStep long, so deltaTime is 0.02 × timeScale (0.01 at scale
		/// 0.5), where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime => EngineHost.FixedStep * scale;
		public static float unscaledTime => (float)ut;
		public static float unscaledDeltaTime => EngineHost.FixedStep;
		/// <summary>
		/// Simulated time at 0.02 a frame, not Unity's wall-clock time since start.
		/// </summary>
		public static float realtimeSinceStartup => (float)ut;
		/// <summary>
		/// Setting this changes nothing here, since each frame runs FixedUpdate once; in Unity it
		/// sets the physics step and so how many FixedUpdates a frame runs.
		/// </summary>
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }
		public static int frameCount => frames;
		internal static void Advance() { frames++; ut = frames * (double)EngineHost.FixedStep; t += EngineHost.FixedStep * (double)scale; }
		internal static void Reset() { t = ut = 0; frames = 0; scale = 1; fixedDeltaTime = 0.02f; }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner; internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait; internal int frame, phase; internal float until; internal bool done;
	}
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting => Time.realtimeSinceStartup < until;
	}
	public class AsyncOperation : YieldInstruction
	{
		internal string scene; bool done;
		public bool isDone => done;
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		/// <summary>
		/// A handler added after the operation has finished never runs here, while Unity calls such
		/// a handler at once.
		/// </summary>
		public event Action<AsyncOperation> completed;
		internal void Finish() { done = true; completed?.Invoke(this); }
		internal static AsyncOperation Done() { var a = new AsyncOperation { progress = 1 }; a.done = true; return a; }
	}

	public static class Application
	{
		public delegate void LowMemoryCallback();
		public static event LowMemoryCallback lowMemory;
		internal static void RaiseLowMemory() => lowMemory?.Invoke();
		/// <summary>
		/// Only prints the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		[Obsolete] public static string loadedLevelName => EngineHost.ActiveScene;
		[Obsolete] public static void LoadLevel(string name) => EngineHost.RequestLoad(name);
		[Obsolete] public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
	}

	public static class Resources
	{
		/// <summary>
		/// Unloads nothing and returns an operation already done; Unity's unload finishes on a
		/// later frame.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => AsyncOperation.Done();
	}

	public static class Debug
	{
		static string S(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Console.WriteLine(S(message));
		public static void LogError(object message) { Console.Out.Flush(); Console.Error.WriteLine("Error: " + S(message)); }
		/// <summary>
		/// Draws nothing; Unity shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Only Single exists here; Unity also has Additive.
	/// </summary>
	public enum LoadSceneMode { Single }
	public struct Scene
	{
		string n;
		internal Scene(string name) { n = name; }
		public string name => n;
		public override string ToString() => n;
	}
	public static class SceneManager
	{
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		internal static void RaiseLoaded(Scene s) => sceneLoaded?.Invoke(s, LoadSceneMode.Single);
		public static Scene GetActiveScene() => new Scene(EngineHost.ActiveScene);
		public static void LoadScene(string sceneName) => EngineHost.RequestLoad(sceneName);
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var a = new AsyncOperation { scene = sceneName }; EngineHost.asyncLoads.Add(a); return a;
		}
	}
}
