// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): components keep their values, events call listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	[Serializable]
	public abstract class UnityEventBase
	{
		public void RemoveAllListeners() => Clear();
		internal abstract void Clear();
		public int GetPersistentEventCount() => 0;
	}
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		internal override void Clear() => calls.Clear();
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
		internal override void Clear() => calls.Clear();
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
		public void AddListener(UnityAction<T0, T1> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0, T1> call) => calls.Remove(call);
		internal override void Clear() => calls.Clear();
		public void Invoke(T0 arg0, T1 arg1) { foreach (var c in calls.ToArray()) c(arg0, arg1); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	[RequireComponent(typeof(RectTransform))]
	public abstract class UIBehaviour : MonoBehaviour
	{
		public bool IsActive() => isActiveAndEnabled;
		public RectTransform rectTransform => transform as RectTransform;
	}
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public bool raycastTarget { get; set; } = true;
		public Material material { get; set; }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { m_Color.a = alpha; }
		public void CrossFadeColor(Color c, float duration, bool ignoreTimeScale, bool useAlpha) { m_Color = c; }
		public void SetAllDirty() { }
		public void SetNativeSize() { }
	}
	public abstract class MaskableGraphic : Graphic { public bool maskable { get; set; } = true; }
	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public Font font { get; set; }
		public TextAnchor alignment { get; set; }
		public bool resizeTextForBestFit { get; set; }
		public bool supportRichText { get; set; } = true;
		public float lineSpacing { get; set; } = 1f;
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		public float preferredWidth => m_Text.Length * fontSize * 0.5f;
		public float preferredHeight => fontSize;
	}
	public enum HorizontalWrapMode { Wrap, Overflow }
	public enum VerticalWrapMode { Truncate, Overflow }
	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Sprite overrideSprite { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; }
		public bool fillClockwise { get; set; } = true;
		public int fillOrigin { get; set; }
		public bool preserveAspect { get; set; }
		public Texture mainTexture => sprite?.texture;
	}
	public class RawImage : MaskableGraphic { public Texture texture { get; set; } public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1); }
	public class Mask : UIBehaviour { public bool showMaskGraphic { get; set; } = true; }
	public class RectMask2D : UIBehaviour { }
	public class Outline : UIBehaviour { public Color effectColor { get; set; } = Color.black; }
	public class Shadow : UIBehaviour { public Color effectColor { get; set; } = Color.black; }

	[Serializable]
	public struct SpriteState
	{
		[SerializeField] Sprite m_HighlightedSprite, m_PressedSprite, m_DisabledSprite;
		public Sprite highlightedSprite { get { return m_HighlightedSprite; } set { m_HighlightedSprite = value; } }
		public Sprite pressedSprite { get { return m_PressedSprite; } set { m_PressedSprite = value; } }
		public Sprite disabledSprite { get { return m_DisabledSprite; } set { m_DisabledSprite = value; } }
	}
	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor; public float colorMultiplier, fadeDuration;
		public static ColorBlock defaultColorBlock => new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.gray, disabledColor = Color.gray, colorMultiplier = 1, fadeDuration = 0.1f };
	}
	public class Selectable : UIBehaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;
		[SerializeField] SpriteState m_SpriteState;
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
		public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
		public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; } }
		public Transition transition { get; set; } = Transition.ColorTint;
		public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
		public bool IsInteractable() => m_Interactable;
		public virtual void Select() { }
	}
	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
		/// <summary>What a tap on the button does.</summary>
		public void Press() { if (isActiveAndEnabled && interactable) m_OnClick.Invoke(); }
	}
	public class Slider : Selectable
	{
		public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		[SerializeField] float m_MinValue, m_MaxValue = 1, m_Value;
		[SerializeField] bool m_WholeNumbers;
		[SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();
		public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value, true); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value, true); } }
		public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value, true); } }
		public virtual float value { get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value, true); } }
		public float normalizedValue { get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0 : Mathf.InverseLerp(m_MinValue, m_MaxValue, value); } set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); } }
		public Direction direction { get; set; }
		public RectTransform fillRect { get; set; }
		public RectTransform handleRect { get; set; }
		protected virtual void Set(float input, bool sendCallback)
		{
			float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
			if (m_WholeNumbers) v = Mathf.Round(v);
			if (m_Value == v) return;
			m_Value = v;
			if (sendCallback) m_OnValueChanged.Invoke(v);
		}
	}
	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		[SerializeField] bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public Graphic graphic;
		public bool isOn { get { return m_IsOn; } set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
	}
	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }
		public ScrollEvent onValueChanged = new ScrollEvent();
		[SerializeField] float m_Value;
		public float value { get { return m_Value; } set { var v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); } }
		public float size { get; set; } = 0.2f;
	}
	public class ScrollRect : UIBehaviour
	{
		[Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
		public RectTransform content, viewport;
		public bool horizontal = true, vertical = true, inertia = true;
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();
		Vector2 pos;
		public Vector2 normalizedPosition { get { return pos; } set { if (pos == value) return; pos = value; onValueChanged.Invoke(value); } }
		public float horizontalNormalizedPosition { get { return pos.x; } set { normalizedPosition = new Vector2(value, pos.y); } }
		public float verticalNormalizedPosition { get { return pos.y; } set { normalizedPosition = new Vector2(pos.x, value); } }
		public Vector2 velocity { get; set; }
		public void StopMovement() { velocity = Vector2.zero; }
	}
	public abstract class LayoutGroup : UIBehaviour { public RectOffset padding { get; set; } = new RectOffset(); public TextAnchor childAlignment { get; set; } }
	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		// Each frame, lays the active children out one after another along its axis (a child's size from its RectTransform, else 100).
		void LateUpdate()
		{
			bool h = this is HorizontalLayoutGroup; float at = 0;
			foreach (Transform c in transform)
			{
				if (!c.gameObject.activeSelf) continue;
				var size = c is RectTransform r ? r.sizeDelta : new Vector2(100, 100);
				c.localPosition = h ? new Vector3(at, 0, 0) : new Vector3(0, -at, 0);
				at += (h ? size.x : size.y) + spacing;
			}
		}
	}
	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class GridLayoutGroup : LayoutGroup { public Vector2 cellSize { get; set; } = new Vector2(100, 100); public Vector2 spacing { get; set; } }
	public class ContentSizeFitter : UIBehaviour { }
	public class LayoutElement : UIBehaviour { public float preferredWidth { get; set; } = -1; public float preferredHeight { get; set; } = -1; }
	public class CanvasScaler : UIBehaviour { }
	public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public bool overrideSorting { get; set; }
	}
	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}
	[Serializable] public class RectOffset { public int left, right, top, bottom; }
}
