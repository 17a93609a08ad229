// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum HideFlags { HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		static int lastId;
		[NonSerialized] internal int id = ++lastId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objName = "";
		public HideFlags hideFlags { get; set; }
		public string name
		{
			get { return this is Component c ? c.go.objName : objName; }
			set { if (this is Component c) c.go.objName = value ?? ""; else objName = value ?? ""; }
		}
		internal static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) { bool an = Dead(a), bn = Dead(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (!Dead(obj)) EngineHost.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) => Destroy(obj, 0f);
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.go;
			// This stub marks the root of whatever hierarchy the target sits in. Unity honours
			// DontDestroyOnLoad only for root objects, or components on them, and only warns for a
			// child.
			if (g != null) g.tr.root.go.keep = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation, null, true);
		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null, true);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, position, rotation, null, true);

		public static Object FindObjectOfType(Type type) => EngineHost.FindAll(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => EngineHost.FindAll(typeof(T)).Cast<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> comps = new List<Component>();
		[NonSerialized] internal Transform tr;
		[NonSerialized] internal bool activeFlag = true, keep, asset;
		string tagName = "Untagged";
		/// <summary>
		/// Any int is accepted in this stub. Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
		{
			foreach (var t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}
		internal GameObject(string name, bool rect)
		{
			this.name = name;
			tr = rect ? new RectTransform() : new Transform();
			tr.go = this; comps.Add(tr);
			EngineHost.objects.Add(this);
		}
		public GameObject gameObject => this;
		public Transform transform => tr;
		/// <summary>
		/// Any string becomes the tag here, and null falls back to "Untagged". Unity throws when
		/// the tag is not defined in the project.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
		/// <summary>
		/// This stub only compares strings. Unity logs an error when t is not a defined tag.
		/// </summary>
		public bool CompareTag(string t) => tagName == t;
		public bool activeSelf => activeFlag;
		public bool activeInHierarchy => activeFlag && !destroyed && (tr.parent == null ? !asset : tr.parent.go.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (value == activeFlag || destroyed) return;
			EngineHost.ChangeActive(this, () => activeFlag = value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (destroyed) return null;
			if (typeof(Transform).IsAssignableFrom(type)) return type == typeof(RectTransform) && !(tr is RectTransform) ? tr.MakeRect() : null;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (rt != null && GetComponent(rt) == null) AddComponent(rt);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!EngineHost.building && activeInHierarchy) c.Activate();
			return c;
		}
		internal void Attach(Component c)
		{
			c.go = this; comps.Add(c);
			if (c is MonoBehaviour mb) EngineHost.behaviours.Add(mb);
			if (EngineHost.building) EngineHost.pendingAwake.Add(c);
		}

		internal IEnumerable<Component> Alive => comps.Where(c => !c.destroyed);
		public Component GetComponent(Type type) => Alive.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) => Alive.FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);
		public Component[] GetComponents(Type type) => Alive.Where(type.IsInstanceOfType).ToArray();
		public T[] GetComponents<T>() => Alive.OfType<T>().ToArray();
		IEnumerable<Component> InChildren(bool inactive) => tr.Tree(inactive ? null : (Func<Transform, bool>)(t => t.go.activeInHierarchy)).SelectMany(t => t.go.Alive);
		public Component GetComponentInChildren(Type type, bool includeInactive) => InChildren(includeInactive).FirstOrDefault(type.IsInstanceOfType);
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => InChildren(includeInactive).OfType<T>().ToArray();
		IEnumerable<Component> InParent(bool inactive) { for (var t = tr; t != null; t = t.parent) if (inactive || t.go.activeInHierarchy) foreach (var c in t.go.Alive) yield return c; }
		public Component GetComponentInParent(Type type) => InParent(false).FirstOrDefault(type.IsInstanceOfType);
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
		public T[] GetComponentsInParent<T>(bool includeInactive) => InParent(includeInactive).OfType<T>().ToArray();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!EngineHost.Send(this, methodName, value, false) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			for (var t = tr; t != null; t = t.parent) any |= EngineHost.Send(t.go, methodName, value, false);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		/// <summary>
		/// A tag that matches nothing gives null in this stub, even if it is not a defined tag.
		/// Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => EngineHost.Live().FirstOrDefault(g => g.tagName == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.tr;
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) => go.CompareTag(t);
		internal virtual void Activate() { }
		internal virtual void Deactivate() { }
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => go.SendMessageUpwards(methodName, options);
	}

	public class Behaviour : Component
	{
		bool en = true;
		[NonSerialized] internal bool awoken, live, started;
		public bool enabled
		{
			get { return en; }
			set
			{
				if (en == value) return; en = value;
				if (destroyed || EngineHost.building || !awoken || !go.activeInHierarchy) return;
				if (value) Activate(); else Deactivate();
			}
		}
		public bool isActiveAndEnabled => en && !destroyed && go.activeInHierarchy;
		internal override void Activate()
		{
			if (EngineHost.building || destroyed) return;
			if (!awoken) { awoken = true; if (this is MonoBehaviour m) EngineHost.Message(m, "Awake"); }
			if (en && !live && !destroyed && go.activeInHierarchy) { live = true; if (this is MonoBehaviour m) EngineHost.Message(m, "OnEnable"); }
		}
		internal override void Deactivate()
		{
			if (!live) return; live = false;
			if (this is MonoBehaviour m) EngineHost.Message(m, "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1);
		public void CancelInvoke(string methodName) => EngineHost.invokes.RemoveAll(i => i.owner == (object)this && i.name == methodName);
		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCo(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = EngineHost.FindMethod(GetType(), methodName, value != null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object r;
			try { r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (Exception e) { EngineHost.Report(e, GetType().Name + "." + methodName); return null; }
			return r is IEnumerator e2 ? EngineHost.StartCo(this, e2, methodName) : null;
		}
		public void StopCoroutine(string methodName) { foreach (var c in EngineHost.coroutines) if (c.owner == (object)this && c.method == methodName) c.done = true; }
		public void StopAllCoroutines() { foreach (var c in EngineHost.coroutines) if (c.owner == (object)this) c.done = true; }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var s = (ScriptableObject)Activator.CreateInstance(type, true);
			foreach (var m in new[] { "Awake", "OnEnable" }) { var mi = EngineHost.FindMethod(type, m, false); if (mi != null) EngineHost.Call(s, mi, null); }
			return s;
		}
	}

	// Instantiate: copies an object tree and the serialized fields of its components, remapping inner references.
	static class Cloner
	{
		internal static Object Clone(Object orig, Vector3? pos, Quaternion? rot, Transform parent, bool worldStays)
		{
			if (Object.Dead(orig)) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject src = orig as GameObject ?? (orig as Component)?.go;
			if (src == null)
			{
				var n = (Object)Activator.CreateInstance(orig.GetType(), true);
				map[orig] = n; Copy(orig, n, map, 0); n.name = orig.name + "(Clone)"; return n;
			}
			bool was = EngineHost.building; EngineHost.building = true;
			int pend = EngineHost.pendingAwake.Count;
			GameObject root;
			try
			{
				root = CloneTree(src, map);
				foreach (var kv in map.ToList()) if (kv.Key is Component c) Copy(c, (Component)kv.Value, map, 0);
			}
			finally { EngineHost.building = was; }
			if (!was) EngineHost.pendingAwake.RemoveRange(pend, EngineHost.pendingAwake.Count - pend);
			root.name = src.name + "(Clone)";
			Transform rt = root.tr;
			if (parent != null) rt.SetParent(parent, worldStays && pos == null);
			if (pos != null) { rt.position = pos.Value; rt.rotation = rot.Value; }
			if (!was && root.activeInHierarchy)
				foreach (var t in rt.Tree(x => x.go.activeInHierarchy).ToList()) foreach (var c in t.go.comps.ToList()) if (t.go.activeInHierarchy) c.Activate();
			return (Object)map[orig];
		}
		static GameObject CloneTree(GameObject g, Dictionary<object, object> map)
		{
			var n = new GameObject(g.name, g.tr is RectTransform) { tag = g.tag, layer = g.layer, hideFlags = g.hideFlags };
			n.activeFlag = g.activeFlag;
			map[g] = n; map[g.tr] = n.tr;
			foreach (var c in g.comps) if (!c.destroyed && !(c is Transform)) { var nc = (Component)Activator.CreateInstance(c.GetType(), true); n.Attach(nc); map[c] = nc; }
			foreach (Transform ch in g.tr) { var cn = CloneTree(ch.go, map); cn.tr.parentT = n.tr; n.tr.children.Add(cn.tr); EngineHost.objects.Remove(cn); EngineHost.objects.Add(cn); }
			return n;
		}
		internal static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		static bool IsEngine(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && t.Assembly == typeof(Object).Assembly;
		internal static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && (IsEngine(t) ? !typeof(Delegate).IsAssignableFrom(f.FieldType) : IsSerialized(f))) yield return f;
		}
		internal static bool IsSerialized(FieldInfo f) => !f.IsInitOnly && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && CanSerialize(f.FieldType);
		internal static bool CanSerialize(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && CanSerialize(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && CanSerialize(t.GetGenericArguments()[0]);
			if (t.IsValueType && IsEngine(t)) return true;
			return !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
		}
		static void Copy(object from, object to, Dictionary<object, object> map, int depth)
		{
			foreach (var f in Fields(from.GetType())) f.SetValue(to, Value(f.GetValue(from), map, depth));
		}
		static object Value(object v, Dictionary<object, object> map, int depth)
		{
			// A null field stays null in the clone here. Unity's serializer turns a null
			// serializable class, array or List field into a new instance or an empty collection
			// on Instantiate.
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a) { var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length); for (int i = 0; i < a.Length; i++) n.SetValue(Value(a.GetValue(i), map, depth), i); return n; }
			if (v is IList l && v.GetType().IsGenericType) { var n = (IList)Activator.CreateInstance(v.GetType()); foreach (var e in l) n.Add(Value(e, map, depth)); return n; }
			if (v is IDictionary d) { var n = (IDictionary)Activator.CreateInstance(v.GetType()); foreach (DictionaryEntry e in d) n[e.Key] = e.Value; return n; }
			// Nested serializable objects are copied only to a depth of 8 here; deeper ones are
			// shared with the source through the final return. Unity serializes about 10 levels
			// deep and never shares such objects between the original and the clone.
			if (depth < 8 && v.GetType().IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate))
			{
				var n = New(v.GetType()); Copy(v, n, map, depth + 1); return n;
			}
			return v;
		}
	}
}
