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
	public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type a, Type b) { m_Type0 = a; m_Type1 = b; }
		public RequireComponent(Type a, Type b, Type c) { m_Type0 = a; m_Type1 = b; m_Type2 = c; }
	}
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class DisallowMultipleComponent : Attribute { }
	public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	public sealed class SelectionBaseAttribute : Attribute { }

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		[Obsolete] public float far { get { return farClipPlane; } set { farClipPlane = value; } }
		[Obsolete] public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public float[] layerCullDistances { get; set; } = new float[32];
		public bool layerCullSpherical { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float aspect => (float)Screen.width / Screen.height;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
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
		public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), far = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1));
			return new Ray(near, far - near);
		}
		public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
		public void Render() { }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public enum SleepTimeout { }
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
		public static float dpi => 320f;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; }
		public static bool fullScreen { get; set; } = true;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static void SetResolution(int w, int h, bool full) { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public int fingerId { get; set; } public Vector2 position { get; set; } public Vector2 deltaPosition { get; set; } public TouchPhase phase { get; set; } public int tapCount { get; set; } }
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323, Mouse1 = 324 }
	public static class Input
	{
		public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		public static bool GetMouseButton(int button) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static int touchCount => 0;
		public static Touch[] touches => new Touch[0];
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
		public static bool touchSupported => true;
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
		public static bool GetKey(string name) => false;
		public static bool GetKeyDown(string name) => false;
		public static bool GetKeyUp(string name) => false;
		public static bool GetButton(string name) => false;
		public static bool GetButtonDown(string name) => false;
		public static bool GetButtonUp(string name) => false;
		public static float GetAxis(string name) => 0;
		public static float GetAxisRaw(string name) => 0;
		public static bool anyKey => false;
		public static bool anyKeyDown => false;
		public static Vector3 acceleration => Vector3.zero;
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
		public static void DeleteKey(string key) { if (P.Remove(key)) Save(); }
		public static void DeleteAll() { P.Clear(); Save(); }
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
	public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
	public class RuntimeAnimatorController : Object
	{
		/// <summary>Stands in for the clips' root motion: metres a second forward while the int parameter rootMotionParameter
		/// holds a key of rootMotionSpeed (no motion otherwise).</summary>
		public string rootMotionParameter = "";
		public Dictionary<int, float> rootMotionSpeed = new Dictionary<int, float>();
	}
	public struct AnimatorStateInfo
	{
		internal int hash; internal float time;
		public int fullPathHash => hash;
		public int shortNameHash => hash;
		public float normalizedTime => time;
		public float length => 1f;
		public bool loop => false;
		public bool IsName(string name) => Animator.StringToHash(name) == hash;
		public bool IsTag(string tag) => false;
	}
	public class Animator : Behaviour
	{
		Dictionary<string, object> pars = new Dictionary<string, object>();
		string state = "";
		float stateTime;
		public float speed { get; set; } = 1f;
		public AnimatorUpdateMode updateMode { get; set; }
		public AnimatorCullingMode cullingMode { get; set; }
		public bool applyRootMotion { get; set; }
		public Vector3 deltaPosition => isActiveAndEnabled && runtimeAnimatorController != null && runtimeAnimatorController.rootMotionSpeed.TryGetValue(GetInteger(runtimeAnimatorController.rootMotionParameter), out var v)
			? transform.forward * (v * speed * (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime)) : Vector3.zero;
		public Quaternion deltaRotation => Quaternion.identity;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public bool isInitialized => true;
		public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name ?? "") h = h * 31 + c; return h; } }
		T Get<T>(string n) => pars.TryGetValue(n, out var v) && v is T t ? t : default;
		public void SetInteger(string name, int value) => pars[name] = value;
		public int GetInteger(string name) => Get<int>(name);
		public void SetFloat(string name, float value) => pars[name] = value;
		public void SetFloat(string name, float value, float dampTime, float deltaTime) => pars[name] = value;
		public float GetFloat(string name) => Get<float>(name);
		public void SetBool(string name, bool value) => pars[name] = value;
		public bool GetBool(string name) => Get<bool>(name);
		public void SetTrigger(string name) => pars[name] = true;
		public void ResetTrigger(string name) => pars.Remove(name);
		public void Play(string stateName) => Play(stateName, -1, 0);
		public void Play(string stateName, int layer) => Play(stateName, layer, 0);
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateTime = normalizedTime; }
		public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
		public void CrossFade(string stateName, float transitionDuration, int layer) => Play(stateName);
		public void Rebind() { pars.Clear(); state = ""; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { hash = StringToHash(state), time = stateTime };
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public class AnimationClip : Object { public float length { get; set; } = 1f; public WrapMode wrapMode { get; set; } }
	public class AnimationState
	{
		public string name { get; internal set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
		public float length { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationClip clip { get; set; }
	}
	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing; float endsAt;
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public AnimationState this[string name] { get { if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name }; return s; } }
		public bool isPlaying => playing != null && (wrapMode == WrapMode.Loop || this[playing].wrapMode == WrapMode.Loop || Time.time < endsAt);
		public bool IsPlaying(string name) => isPlaying && playing == name;
		public bool Play() => Play(clip != null ? clip.name : "default");
		public bool Play(PlayMode mode) => Play();
		public bool Play(string animation) { var s = this[animation]; playing = animation; s.time = 0; endsAt = Time.time + s.length / Math.Max(Math.Abs(s.speed), 1e-3f); return true; }
		public bool Play(string animation, PlayMode mode) => Play(animation);
		public void CrossFade(string animation) => Play(animation);
		public void CrossFade(string animation, float fadeLength) => Play(animation);
		public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public void Rewind() { }
		public void Sample() { }
		public int GetClipCount() => states.Count;
		public void AddClip(AnimationClip c, string newName) { this[newName].clip = c; }
		public AnimationClip GetClip(string name) => states.TryGetValue(name, out var s) ? s.clip : null;
		public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
	}

	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
		public int samples => (int)(length * frequency);
		public int frequency { get; set; } = 44100;
		public int channels { get; set; } = 1;
	}
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public class AudioSource : Behaviour
	{
		float endsAt = -1;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float spatialBlend { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		public int priority { get; set; } = 128;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool isPlaying => endsAt >= 0 && (loop || Time.unscaledTime < endsAt);
		internal override void Activate() { bool was = live; base.Activate(); if (!was && live && playOnAwake && clip != null) Play(); }
		public void Play() { endsAt = Time.unscaledTime + (clip != null ? clip.length : 1f) / Math.Max(Math.Abs(pitch), 0.01f); }
		public void Play(ulong delay) => Play();
		public void PlayDelayed(float delay) => Play();
		public void Stop() { endsAt = -1; }
		public void Pause() { endsAt = -1; }
		public void UnPause() { }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public class Texture : Object
	{
		public int width { get; set; } = 1;
		public int height { get; set; } = 1;
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void SetPixel(int x, int y, Color c) { }
		public Color GetPixel(int x, int y) => Color.white;
		public void Apply() { }
		public bool LoadImage(byte[] data) => true;
		public static Texture2D whiteTexture => new Texture2D(4, 4);
	}
	public class RenderTexture : Texture { public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; } }
	public class Sprite : Object
	{
		public Rect rect { get; set; } = new Rect(0, 0, 100, 100);
		public Bounds bounds { get; set; } = new Bounds(Vector3.zero, new Vector3(1, 1, 0.2f));
		public Texture2D texture { get; set; }
		public Vector2 pivot { get; set; }
		public float pixelsPerUnit => 100f;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot, bounds = new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0.2f)) };
	}
	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = value ?? new Vector3[0]; } }
		public int vertexCount => verts.Length;
		public int[] triangles { get; set; } = new int[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Bounds bounds
		{
			get { if (verts.Length == 0) return new Bounds(Vector3.zero, Vector3.one); var b = new Bounds(verts[0], Vector3.zero); foreach (var v in verts) b.Encapsulate(v); return b; }
			set { }
		}
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
		public void Clear() { verts = new Vector3[0]; triangles = new int[0]; }
	}
	public class MeshFilter : Component
	{
		Mesh m;
		public Mesh sharedMesh { get { return m; } set { m = value; } }
		public Mesh mesh { get { if (m == null) m = new Mesh(); return m; } set { m = value; } }
	}
	public class Shader : Object
	{
		static readonly HashSet<string> keywords = new HashSet<string>();
		public static Shader Find(string name) => new Shader { name = name };
		public static void EnableKeyword(string keyword) => keywords.Add(keyword);
		public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
		public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
		public static int PropertyToID(string name) => Animator.StringToHash(name);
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
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return Get<Vector2?>("_MainTex_ST") ?? Vector2.one; } set { props["_MainTex_ST"] = value; } }
		public bool HasProperty(string name) => props.ContainsKey(name) || name == "_Color" || name == "_MainTex";
		public void SetColor(string name, Color value) => props[name] = value;
		public Color GetColor(string name) => Get<Color>(name);
		public void SetFloat(string name, float value) => props[name] = value;
		public float GetFloat(string name) => Get<float>(name);
		public void SetInt(string name, int value) => props[name] = (float)value;
		public int GetInt(string name) => (int)Get<float>(name);
		public void SetVector(string name, Vector4 value) => props[name] = value;
		public Vector4 GetVector(string name) => Get<Vector4>(name);
		public void SetTexture(string name, Texture value) => props[name] = value;
		public Texture GetTexture(string name) => Get<Texture>(name);
		public void SetTextureOffset(string name, Vector2 value) => props[name + "_Offset"] = value;
		public Vector2 GetTextureOffset(string name) => Get<Vector2>(name + "_Offset");
		public void SetTextureScale(string name, Vector2 value) => props[name + "_Scale"] = value;
		public void EnableKeyword(string k) { }
		public void DisableKeyword(string k) { }
		public void CopyPropertiesFromMaterial(Material m) { props = new Dictionary<string, object>(m.props); }
	}
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		[NonSerialized] bool own;
		public bool enabled { get; set; } = true;
		public bool isVisible => enabled && go.activeInHierarchy;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool receiveShadows { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { shared = new[] { value }; own = false; } }
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = value ?? new Material[0]; own = false; } }
		public Material material
		{
			get { Own(); if (shared.Length == 0) shared = new[] { new Material((Shader)null) }; return shared[0]; }
			set { shared = new[] { value }; own = true; }
		}
		public Material[] materials { get { Own(); return (Material[])shared.Clone(); } set { shared = value ?? new Material[0]; own = true; } }
		void Own() { if (own) return; own = true; shared = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray(); }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } public Transform[] bones { get; set; } = new Transform[0]; }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public Vector2 size { get; set; } = Vector2.one;
	}
	public class LineRenderer : Renderer
	{
		Vector3[] pts = new Vector3[2];
		public int positionCount { get { return pts.Length; } set { Array.Resize(ref pts, value); } }
		[Obsolete] public int numPositions { get { return positionCount; } set { positionCount = value; } }
		[Obsolete] public void SetVertexCount(int count) => positionCount = count;
		public void SetPosition(int index, Vector3 position) => pts[index] = position;
		public Vector3 GetPosition(int index) => pts[index];
		public void SetPositions(Vector3[] positions) { pts = (Vector3[])positions.Clone(); }
		public int GetPositions(Vector3[] positions) { Array.Copy(pts, positions, Math.Min(pts.Length, positions.Length)); return pts.Length; }
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		[Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		[Obsolete] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public bool useWorldSpace { get; set; } = true;
	}
	public class TrailRenderer : Renderer { public float time { get; set; } = 5f; public float startWidth { get; set; } = 1f; public float endWidth { get; set; } = 1f; public void Clear() { } }
	public enum LightType { Spot, Directional, Point, Area }
	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightType type { get; set; } = LightType.Point;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying => playing;
		public bool isStopped => !playing;
		public bool isPaused => false;
		public bool IsAlive() => playing;
		public bool IsAlive(bool withChildren) => playing;
		public int particleCount => playing ? 1 : 0;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float duration { get; set; } = 5f;
		public Color startColor { get; set; } = Color.white;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startRotation { get; set; }
		public float startDelay { get; set; }
		public float emissionRate { get; set; } = 10f;
		public float playbackSpeed { get; set; } = 1f;
		public float time { get; set; }
		public bool enableEmission { get; set; } = true;
		public void Play() => Play(true);
		public void Play(bool withChildren) { playing = true; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.playing = true; }
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) { playing = false; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public void Simulate(float t) { }
		public MainModule main => new MainModule(this);
		public EmissionModule emission => new EmissionModule(this);
		public struct MainModule
		{
			readonly ParticleSystem p; internal MainModule(ParticleSystem p) { this.p = p; }
			public MinMaxGradient startColor { get { return p.startColor; } set { p.startColor = value.color; } }
			public MinMaxCurve startSize { get { return p.startSize; } set { p.startSize = value.constant; } }
			public MinMaxCurve startSpeed { get { return p.startSpeed; } set { p.startSpeed = value.constant; } }
			public MinMaxCurve startLifetime { get { return p.startLifetime; } set { p.startLifetime = value.constant; } }
			public bool loop { get { return p.loop; } set { p.loop = value; } }
			public float duration { get { return p.duration; } set { p.duration = value; } }
			public float simulationSpeed { get { return p.playbackSpeed; } set { p.playbackSpeed = value; } }
		}
		public struct EmissionModule
		{
			readonly ParticleSystem p; internal EmissionModule(ParticleSystem p) { this.p = p; }
			public bool enabled { get { return p.enableEmission; } set { p.enableEmission = value; } }
			public MinMaxCurve rateOverTime { get { return p.emissionRate; } set { p.emissionRate = value.constant; } }
		}
		public struct MinMaxCurve
		{
			public float constant; public MinMaxCurve(float c) { constant = c; }
			public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
		}
		public struct MinMaxGradient
		{
			public Color color; public MinMaxGradient(Color c) { color = c; }
			public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
		}
	}
	[Obsolete] public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
		public float minEnergy { get; set; } = 3f;
		public float maxEnergy { get; set; } = 3f;
		public float minEmission { get; set; } = 50f;
		public float maxEmission { get; set; } = 50f;
		public bool enabled { get; set; } = true;
		public int particleCount => 0;
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}
	[Obsolete] public class ParticleAnimator : Component { public bool autodestruct { get; set; } public bool doesAnimateColor { get; set; } = true; }
	[Obsolete] public class ParticleRenderer : Renderer { }

	public class GUIElement : Behaviour { }
	[Obsolete] public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public class GUIContent
	{
		public string text = ""; public Texture image; public string tooltip = "";
		public GUIContent() { } public GUIContent(string text) { this.text = text; } public GUIContent(Texture image) { this.image = image; }
	}
	public class GUIStyle { public int fontSize { get; set; } public GUIStyle() { } public GUIStyle(GUIStyle other) { fontSize = other.fontSize; } }
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }
		public static bool enabled { get; set; } = true;
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) => false;
		public static bool Button(Rect position, string text, GUIStyle style) => false;
	}
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawIcon(Vector3 center, string name) { }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public class Font : Object { }
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public float characterSize { get; set; } = 1f;
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public Font font { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "00000000000000000000000000000000";
		public static string deviceModel => "StandIn";
		public static string deviceName => "StandIn";
		public static string operatingSystem => "Android OS 8.0";
		public static int systemMemorySize => 4096;
	}
	public static class QualitySettings { public static int vSyncCount { get; set; } public static int antiAliasing { get; set; } public static int GetQualityLevel() => 2; public static void SetQualityLevel(int index) { } }
}
