// Stand-in for the Unity engine's built-in components and assets: Camera, Screen, Input, PlayerPrefs, Animator, Animation,
// audio, renderers, materials, particles, legacy GUI, Gizmos, TextMesh and the script attributes. Rendering and sound do
// nothing but keep their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	public class PropertyAttribute : Attribute { }
	public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class ExecuteInEditMode : Attribute { }

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		[Obsolete] public float far { get { return farClipPlane; } set { farClipPlane = value; } }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public float[] layerCullDistances { get; set; } = new float[32];
		public bool layerCullSpherical { get; set; }
		/// <summary>
		/// Read-only here and always Screen.width / Screen.height, 1280 / 720 ≈ 1.78; Unity's
		/// aspect can be set and otherwise follows the camera's pixel rect.
		/// </summary>
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => EngineHost.FindAll(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
		public static Camera current => null;
		public static Camera[] allCameras => EngineHost.FindAll(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray();
		float TanH => orthographic ? 0 : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (orthographic) return new Vector3(v.x / (orthographicSize * aspect) * 0.5f + 0.5f, v.y / orthographicSize * 0.5f + 0.5f, v.z);
			float z = Math.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
			return new Vector3(v.x / (z * TanH * aspect) * 0.5f + 0.5f, v.y / (z * TanH) * 0.5f + 0.5f, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float x = (v.x - 0.5f) * 2, y = (v.y - 0.5f) * 2;
			var local = orthographic ? new Vector3(x * orthographicSize * aspect, y * orthographicSize, v.z) : new Vector3(x * v.z * TanH * aspect, y * v.z * TanH, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
		public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), far = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1));
			return new Ray(near, far - near);
		}
		public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and 320 dpi in this stub; Unity reports the real window or device
		/// screen.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static float dpi => 320f;
	}

	public static class Input
	{
		/// <summary>
		/// The pointer sits still at the screen centre (640, 360) and no button is ever down here,
		/// unlike Unity, which reports the real mouse.
		/// </summary>
		public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		public static bool GetMouseButton(int button) => false;
	}

	/// <summary>Kept in a JSON file: PLAYERPREFS_PATH, or playerprefs.json in the working folder; written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;
		static string PathName => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != "" ? p : "playerprefs.json";
		internal static void Load()
		{
			prefs = new Dictionary<string, JsonElement>();
			try { if (File.Exists(PathName)) prefs = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(PathName)) ?? prefs; }
			catch (JsonException) { }
		}
		static Dictionary<string, JsonElement> P { get { if (prefs == null) Load(); return prefs; } }
		static void Put(string key, object v) { P[key] = JsonSerializer.SerializeToElement(v); Save(); }
		public static void Save() { File.WriteAllText(PathName, JsonSerializer.Serialize(P)); }
		public static void SetInt(string key, int value) => Put(key, value);
		public static void SetFloat(string key, float value) => Put(key, new Dictionary<string, float> { { "f", value } });
		public static void SetString(string key, string value) => Put(key, value ?? "");
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => P.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => P.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Object && e.TryGetProperty("f", out var f) ? f.GetSingle() : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => P.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		public static bool HasKey(string key) => P.ContainsKey(key);
		public static void DeleteAll() { P.Clear(); Save(); }
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
	public class RuntimeAnimatorController : Object
	{
		/// <summary>Stands in for the clips' root motion: metres a second forward while the int parameter rootMotionParameter
		/// holds a key of rootMotionSpeed (no motion otherwise).</summary>
		public string rootMotionParameter = "";
		public Dictionary<int, float> rootMotionSpeed = new Dictionary<int, float>();
	}
	public class Animator : Behaviour
	{
		Dictionary<string, object> pars = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		public AnimatorUpdateMode updateMode { get; set; }
		public bool applyRootMotion { get; set; }
		public Vector3 deltaPosition => isActiveAndEnabled && runtimeAnimatorController != null && runtimeAnimatorController.rootMotionSpeed.TryGetValue(GetInteger(runtimeAnimatorController.rootMotionParameter), out var v)
			? transform.forward * (v * speed * (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime)) : Vector3.zero;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		T Get<T>(string n) => pars.TryGetValue(n, out var v) && v is T t ? t : default;
		public void SetInteger(string name, int value) => pars[name] = value;
		public int GetInteger(string name) => Get<int>(name);
	}

	public class AnimationClip : Object { }
	public class AnimationState
	{
		public string name { get; internal set; }
		public float time { get; set; }
	}
	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }
		/// <summary>
		/// Any name gets a new state here; Unity's indexer gives null for a name with no clip.
		/// </summary>
		public AnimationState this[string name] { get { if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name }; return s; } }
		public bool Play() => Play(clip != null ? clip.name : "default");
		/// <summary>
		/// Always true here, and it only resets the state's time; Unity returns false when there is
		/// no clip to play.
		/// </summary>
		public bool Play(string animation) { var s = this[animation]; s.time = 0; return true; }
		public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
	}

	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}
	public class AudioSource : Behaviour
	{
		float endsAt = -1;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public float spatialBlend { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying => endsAt >= 0 && (loop || Time.unscaledTime < endsAt);
		internal override void Activate() { bool was = live; base.Activate(); if (!was && live && playOnAwake && clip != null) Play(); }
		/// <summary>
		/// With no clip this stub still counts one second as playing, where Unity plays nothing. A
		/// clip of length 2 at pitch 0.5 counts as playing for 4 seconds.
		/// </summary>
		public void Play() { endsAt = Time.unscaledTime + (clip != null ? clip.length : 1f) / Math.Max(Math.Abs(pitch), 0.01f); }
		public void Stop() { endsAt = -1; }
		public void PlayOneShot(AudioClip clip) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}
	public class AudioListener : Behaviour { }

	public class Texture : Object
	{
		public int width { get; set; } = 1;
		public int height { get; set; } = 1;
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object
	{
		public Rect rect { get; set; } = new Rect(0, 0, 100, 100);
		public Bounds bounds { get; set; } = new Bounds(Vector3.zero, new Vector3(1, 1, 0.2f));
		public Texture2D texture { get; set; }
		public Vector2 pivot { get; set; }
		/// <summary>
		/// Pivot is kept as given, normalized, and bounds stay centred on zero at 100 pixels a unit
		/// whatever the pivot (a 200 by 100 rect gives 2 by 1 bounds); Unity's sprite.pivot is in
		/// pixels and its bounds shift with the pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot, bounds = new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0.2f)) };
	}
	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = value ?? new Vector3[0]; } }
	}
	public class MeshFilter : Component
	{
		Mesh m;
		public Mesh mesh { get { if (m == null) m = new Mesh(); return m; } set { m = value; } }
	}
	public class Shader : Object
	{
		static readonly HashSet<string> keywords = new HashSet<string>();
		public static void EnableKeyword(string keyword) => keywords.Add(keyword);
		public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
	}
	public class Material : Object
	{
		Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; props = new Dictionary<string, object>(source.props); name = source.name; }
		T Get<T>(string n) => props.TryGetValue(n, out var v) && v is T t ? t : default;
		public Color color { get { return props.ContainsKey("_Color") ? GetColor("_Color") : Color.white; } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string name, Color value) => props[name] = value;
		public Color GetColor(string name) => Get<Color>(name);
		public float GetFloat(string name) => Get<float>(name);
		public void SetVector(string name, Vector4 value) => props[name] = value;
		public Vector4 GetVector(string name) => Get<Vector4>(name);
		public void SetTexture(string name, Texture value) => props[name] = value;
		public Texture GetTexture(string name) => Get<Texture>(name);
		public void SetTextureOffset(string name, Vector2 value) => props[name + "_Offset"] = value;
	}
	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		[NonSerialized] bool own;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { shared = new[] { value }; own = false; } }
		public Material material
		{
			get { Own(); if (shared.Length == 0) shared = new[] { new Material((Shader)null) }; return shared[0]; }
			set { shared = new[] { value }; own = true; }
		}
		public Material[] materials { get { Own(); return (Material[])shared.Clone(); } set { shared = value ?? new Material[0]; own = true; } }
		void Own() { if (own) return; own = true; shared = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray(); }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
	public class LineRenderer : Renderer
	{
		Vector3[] pts = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => pts[index] = position;
	}
	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
	}

	public class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;
		public float startSize { get; set; } = 1f;
	}
	[Obsolete] public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
	}
	[Obsolete] public class ParticleAnimator : Component { public bool autodestruct { get; set; } }

	public class GUIElement : Behaviour { }
	[Obsolete] public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
	}
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
	}
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}
