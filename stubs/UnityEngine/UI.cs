// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): components keep their values, events call listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	[Serializable]
	public abstract class UnityEventBase { }
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> calls = new List<UnityAction>();
		/// <summary>
		/// This stub's UnityEvent stores listeners but has no Invoke or RemoveListener, so a
		/// Button's onClick listeners are never called here; Unity's UnityEvent provides both.
		/// </summary>
		public void AddListener(UnityAction call) => calls.Add(call);
	}
	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	[RequireComponent(typeof(RectTransform))]
	public abstract class UIBehaviour : MonoBehaviour { }
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
	}
	public abstract class MaskableGraphic : Graphic { }
	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}
	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public Type type { get; set; }
	}

	[Serializable]
	public struct SpriteState
	{
		[SerializeField] Sprite m_PressedSprite, m_DisabledSprite;
		public Sprite pressedSprite { get { return m_PressedSprite; } set { m_PressedSprite = value; } }
		public Sprite disabledSprite { get { return m_DisabledSprite; } set { m_DisabledSprite = value; } }
	}
	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;
		[SerializeField] SpriteState m_SpriteState;
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
		public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
		public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; } }
		/// <summary>
		/// Select does nothing here; in Unity it makes this the selected object of the current
		/// EventSystem.
		/// </summary>
		public virtual void Select() { }
	}
	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
		/// <summary>What a tap on the button does.</summary>
	}
	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		[SerializeField] float m_MinValue, m_MaxValue = 1, m_Value;
		[SerializeField] bool m_WholeNumbers;
		[SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();
		public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value, true); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value, true); } }
		public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value, true); } }
		public virtual float value { get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value, true); } }
		protected virtual void Set(float input, bool sendCallback)
		{
			float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
			if (m_WholeNumbers) v = Mathf.Round(v);
			if (m_Value == v) return;
			m_Value = v;
			if (sendCallback) m_OnValueChanged.Invoke(v);
		}
	}
	public abstract class LayoutGroup : UIBehaviour { }
	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		// Each frame, lays the active children out one after another along its axis (a child's size from its RectTransform, else 100).
		void LateUpdate()
		{
			// Unlike Unity's layout groups, padding, child alignment and child size control are
			// ignored, and children are placed through localPosition starting at the parent's
			// origin.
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
}
