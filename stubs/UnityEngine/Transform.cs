// Stand-in for the Unity engine's Transform and RectTransform: a real hierarchy with local/world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public bool hasChanged { get; set; }

		public Vector3 localPosition { get { return lp; } set { lp = value; hasChanged = true; } }
		public Quaternion localRotation { get { return lr; } set { lr = Quaternion.Normalize(value); hasChanged = true; } }
		public Vector3 localScale { get { return ls; } set { ls = value; hasChanged = true; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT || destroyed) return;
			for (var t = p; t != null; t = t.parentT) if (t == this) return;
			Vector3 wp = position, sc = lossyScale; Quaternion wr = rotation;
			EngineHost.ChangeActive(go, () =>
			{
				parentT?.children.Remove(this);
				parentT = p; p?.children.Add(this);
			});
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				if (p != null) { var ps = p.lossyScale; ls = new Vector3(D(sc.x, ps.x), D(sc.y, ps.y), D(sc.z, ps.z)); } else ls = sc;
			}
		}
		static float D(float a, float b) => b == 0 ? a : a / b;
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (var part in n.Split('/'))
			{
				if (part == "") continue;
				if (part == "..") { t = t.parentT; if (t == null) return null; continue; }
				t = t.children.FirstOrDefault(c => !c.destroyed && c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		internal IEnumerable<Transform> Tree(Func<Transform, bool> filter = null)
		{
			if (destroyed || (filter != null && !filter(this))) yield break;
			yield return this;
			foreach (var c in children.ToList()) foreach (var t in c.Tree(filter)) yield return t;
		}
		internal RectTransform MakeRect()
		{
			var r = new RectTransform { lp = lp, lr = lr, ls = ls, parentT = parentT, go = go, children = children };
			if (parentT != null) parentT.children[parentT.children.IndexOf(this)] = r;
			foreach (var c in children) c.parentT = r;
			go.comps[go.comps.IndexOf(this)] = r; go.tr = r; destroyed = true;
			return r;
		}

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) { var s = lossyScale; var v = Quaternion.Inverse(rotation) * (p - position); return new Vector3(D(v.x, s.x), D(v.y, s.y), D(v.z, s.z)); }
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void Translate(Vector3 t) => Translate(t, Space.Self);
		public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.World ? t : TransformDirection(t); }
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			var q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = lr * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
		public void Rotate(Vector3 axis, float angle, Space relativeTo) { rotation = Quaternion.AngleAxis(angle, relativeTo == Space.Self ? TransformDirection(axis) : axis) * rotation; }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point); rotation = q * rotation;
		}
		public void LookAt(Transform target) { if (target != null) LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { var d = worldPosition - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp); }
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// pivot and sizeDelta are plain fields here and there are no anchors, so rect comes from
		/// sizeDelta alone; in Unity the rect size also depends on the anchors and the parent's
		/// size.
		/// </summary>
		public Vector2 pivot = new Vector2(0.5f, 0.5f), sizeDelta = new Vector2(100, 100);
		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
	}
}
