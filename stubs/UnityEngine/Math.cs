// Stand-in for the Unity engine's math types (Vector2/3/4, Quaternion, Mathf, Color, Rect, Bounds, Ray, Random, LayerMask).
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2 : IEquatable<Vector2>
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float this[int i] { get { return i == 0 ? x : y; } set { if (i == 0) x = value; else y = value; } }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 down => new Vector2(0, -1);
		public static Vector2 left => new Vector2(-1, 0);
		public static Vector2 right => new Vector2(1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public float sqrMagnitude => x * x + y * y;
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public void Set(float nx, float ny) { x = nx; y = ny; }
		public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector2 LerpUnclamped(Vector2 a, Vector2 b, float t) => a + (b - a) * t;
		public static Vector2 MoveTowards(Vector2 a, Vector2 b, float d) { Vector2 v = b - a; float m = v.magnitude; return m <= d || m == 0 ? b : a + v / m * d; }
		public static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
		public static Vector2 ClampMagnitude(Vector2 v, float m) => v.sqrMagnitude > m * m ? v.normalized * m : v;
		public static float Angle(Vector2 a, Vector2 b) { float d = (float)Math.Sqrt(a.sqrMagnitude * b.sqrMagnitude); return d < 1e-15f ? 0 : (float)Math.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg; }
		public static Vector2 Min(Vector2 a, Vector2 b) => new Vector2(Math.Min(a.x, b.x), Math.Min(a.y, b.y));
		public static Vector2 Max(Vector2 a, Vector2 b) => new Vector2(Math.Max(a.x, b.x), Math.Max(a.y, b.y));
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public bool Equals(Vector2 o) => x == o.x && y == o.y;
		public override bool Equals(object o) => o is Vector2 v && Equals(v);
		public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2);
		public override string ToString() => "(" + Mathf.F1(x) + ", " + Mathf.F1(y) + ")";
	}

	public struct Vector3 : IEquatable<Vector3>
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public float sqrMagnitude => x * x + y * y + z * z;
		public Vector3 normalized => Normalize(this);
		public void Normalize() { this = Normalize(this); }
		public void Set(float nx, float ny, float nz) { x = nx; y = ny; z = nz; }
		public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1e-5f ? v / m : zero; }
		public static float Magnitude(Vector3 v) => v.magnitude;
		public static float SqrMagnitude(Vector3 v) => v.sqrMagnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) => Lerp(a, b, t);
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d) { Vector3 v = b - a; float m = v.magnitude; return m <= d || m < 1e-6f ? b : a + v / m * d; }
		public static Vector3 RotateTowards(Vector3 cur, Vector3 target, float maxRad, float maxMag)
		{
			float a = Angle(cur, target) * Mathf.Deg2Rad, m = Mathf.MoveTowards(cur.magnitude, target.magnitude, maxMag);
			if (a < 1e-6f) return target.normalized * m;
			return Quaternion.AngleAxis(Math.Min(maxRad, a) * Mathf.Rad2Deg, Cross(cur, target)) * cur.normalized * m;
		}
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public void Scale(Vector3 s) { x *= s.x; y *= s.y; z *= s.z; }
		public static Vector3 Project(Vector3 v, Vector3 n) { float d = Dot(n, n); return d < 1e-15f ? zero : n * (Dot(v, n) / d); }
		public static Vector3 ProjectOnPlane(Vector3 v, Vector3 n) => v - Project(v, n);
		public static Vector3 Reflect(Vector3 v, Vector3 n) => -2f * Dot(n, v) * n + v;
		public static Vector3 ClampMagnitude(Vector3 v, float m) => v.sqrMagnitude > m * m ? v.normalized * m : v;
		public static float Angle(Vector3 a, Vector3 b) { float d = (float)Math.Sqrt(a.sqrMagnitude * b.sqrMagnitude); return d < 1e-15f ? 0 : (float)Math.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg; }
		public static float SignedAngle(Vector3 a, Vector3 b, Vector3 axis) => Angle(a, b) * Math.Sign(Dot(axis, Cross(a, b)));
		public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
		public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
		public static Vector3 SmoothDamp(Vector3 cur, Vector3 target, ref Vector3 vel, float time, float maxSpeed = float.PositiveInfinity) => SmoothDamp(cur, target, ref vel, time, maxSpeed, Time.deltaTime);
		public static Vector3 SmoothDamp(Vector3 cur, Vector3 target, ref Vector3 vel, float time, float maxSpeed, float dt)
		{
			float vx = vel.x, vy = vel.y, vz = vel.z;
			var r = new Vector3(Mathf.SmoothDamp(cur.x, target.x, ref vx, time, maxSpeed, dt), Mathf.SmoothDamp(cur.y, target.y, ref vy, time, maxSpeed, dt), Mathf.SmoothDamp(cur.z, target.z, ref vz, time, maxSpeed, dt));
			vel = new Vector3(vx, vy, vz); return r;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public bool Equals(Vector3 o) => x == o.x && y == o.y && z == o.z;
		public override bool Equals(object o) => o is Vector3 v && Equals(v);
		public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
		public override string ToString() => "(" + Mathf.F1(x) + ", " + Mathf.F1(y) + ", " + Mathf.F1(z) + ")";
	}

	public struct Vector4 : IEquatable<Vector4>
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public Vector4(float x, float y, float z) : this(x, y, z, 0) { }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : i == 2 ? z : w; } set { if (i == 0) x = value; else if (i == 1) y = value; else if (i == 2) z = value; else w = value; } }
		public static Vector4 zero => new Vector4();
		public static Vector4 one => new Vector4(1, 1, 1, 1);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public float sqrMagnitude => Dot(this, this);
		public Vector4 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Dot(Vector4 a, Vector4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static Vector4 Lerp(Vector4 a, Vector4 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static float Distance(Vector4 a, Vector4 b) => (a - b).magnitude;
		public static Vector4 operator +(Vector4 a, Vector4 b) => new Vector4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
		public static Vector4 operator -(Vector4 a, Vector4 b) => new Vector4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
		public static Vector4 operator -(Vector4 a) => new Vector4(-a.x, -a.y, -a.z, -a.w);
		public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
		public static Vector4 operator *(float d, Vector4 a) => a * d;
		public static Vector4 operator /(Vector4 a, float d) => new Vector4(a.x / d, a.y / d, a.z / d, a.w / d);
		public static bool operator ==(Vector4 a, Vector4 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator !=(Vector4 a, Vector4 b) => !(a == b);
		public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);
		public static implicit operator Vector3(Vector4 v) => new Vector3(v.x, v.y, v.z);
		public static implicit operator Vector4(Vector2 v) => new Vector4(v.x, v.y, 0, 0);
		public static implicit operator Vector2(Vector4 v) => new Vector2(v.x, v.y);
		public bool Equals(Vector4 o) => x == o.x && y == o.y && z == o.z && w == o.w;
		public override bool Equals(object o) => o is Vector4 v && Equals(v);
		public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
		public override string ToString() => "(" + Mathf.F1(x) + ", " + Mathf.F1(y) + ", " + Mathf.F1(z) + ", " + Mathf.F1(w) + ")";
	}

	public struct Quaternion : IEquatable<Quaternion>
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : i == 2 ? z : w; } set { if (i == 0) x = value; else if (i == 1) y = value; else if (i == 2) z = value; else w = value; } }
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float x2 = q.x * 2, y2 = q.y * 2, z2 = q.z * 2, xx = q.x * x2, yy = q.y * y2, zz = q.z * z2, xy = q.x * y2, xz = q.x * z2, yz = q.y * z2, wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
			return new Vector3((1 - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z, (xy + wz) * v.x + (1 - (xx + zz)) * v.y + (yz - wx) * v.z, (xz - wy) * v.x + (yz + wx) * v.y + (1 - (xx + yy)) * v.z);
		}
		public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
		public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
		public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis = axis.normalized; if (axis == Vector3.zero) return identity;
			float h = angle * Mathf.Deg2Rad * 0.5f, s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		public void ToAngleAxis(out float angle, out Vector3 axis)
		{
			Quaternion q = Normalize(this); if (q.w < 0) q = new Quaternion(-q.x, -q.y, -q.z, -q.w);
			angle = 2f * (float)Math.Acos(Mathf.Clamp(q.w, -1, 1)) * Mathf.Rad2Deg;
			axis = new Vector3(q.x, q.y, q.z).normalized; if (axis == Vector3.zero) axis = Vector3.right;
		}
		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y), m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m20 = 2 * (x * z - w * y), m00 = 1 - 2 * (y * y + z * z);
				float ex = (float)Math.Asin(Mathf.Clamp(-m12, -1, 1)), ey, ez;
				if (Math.Abs(m12) < 0.9999f) { ey = (float)Math.Atan2(m02, m22); ez = (float)Math.Atan2(m10, m11); }
				else { ey = (float)Math.Atan2(-m20, m00); ez = 0; }
				return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
			}
			set { this = Euler(value); }
		}
		static float Wrap(float a) { a %= 360f; if (a < 0) a += 360f; return a >= 359.9999f && a - 360f > -1e-4f ? 0 : a; }
		public static Quaternion Normalize(Quaternion q) { float m = (float)Math.Sqrt(Dot(q, q)); return m < 1e-6f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m); }
		public Quaternion normalized => Normalize(this);
		public static Quaternion Inverse(Quaternion q) { float d = Dot(q, q); return d < 1e-12f ? identity : new Quaternion(-q.x / d, -q.y / d, -q.z / d, q.w / d); }
		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized; if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r == Vector3.zero) return FromToRotation(Vector3.forward, f);
			Vector3 u = Vector3.Cross(f, r);
			return FromMatrix(r.x, u.x, f.x, r.y, u.y, f.y, r.z, u.z, f.z);
		}
		internal static Quaternion FromMatrix(float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22)
		{
			float t = m00 + m11 + m22; Quaternion q;
			if (t > 0) { float s = (float)Math.Sqrt(t + 1) * 2; q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s); }
			else if (m00 > m11 && m00 > m22) { float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2; q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
			else if (m11 > m22) { float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2; q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s); }
			else { float s = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2; q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s); }
			return Normalize(q);
		}
		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 a = from.normalized, b = to.normalized; float d = Vector3.Dot(a, b);
			if (d > 0.999999f) return identity;
			if (d < -0.999999f) { Vector3 ax = Vector3.Cross(Vector3.right, a); if (ax.sqrMagnitude < 1e-6f) ax = Vector3.Cross(Vector3.up, a); return AngleAxis(180, ax); }
			return AngleAxis((float)Math.Acos(d) * Mathf.Rad2Deg, Vector3.Cross(a, b));
		}
		public void SetLookRotation(Vector3 view, Vector3 up) { this = LookRotation(view, up); }
		public void SetFromToRotation(Vector3 from, Vector3 to) { this = FromToRotation(from, to); }
		public static float Angle(Quaternion a, Quaternion b) { float d = Math.Min(Math.Abs(Dot(a, b)), 1f); return d > 0.999999f ? 0 : (float)Math.Acos(d) * 2f * Mathf.Rad2Deg; }
		public static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
		{
			float d = Dot(a, b); if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
			float wa, wb;
			if (d > 0.9995f) { wa = 1 - t; wb = t; }
			else { float th = (float)Math.Acos(d), s = (float)Math.Sin(th); wa = (float)Math.Sin((1 - t) * th) / s; wb = (float)Math.Sin(t * th) / s; }
			return Normalize(new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => SlerpUnclamped(a, b, Mathf.Clamp01(t));
		public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, float t)
		{
			if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			return Normalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDeg)
		{
			float a = Angle(from, to); return a == 0 ? to : SlerpUnclamped(from, to, Math.Min(1f, maxDeg / a));
		}
		public bool Equals(Quaternion o) => x == o.x && y == o.y && z == o.z && w == o.w;
		public override bool Equals(object o) => o is Quaternion q && Equals(q);
		public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
		public override string ToString() => "(" + Mathf.F1(x) + ", " + Mathf.F1(y) + ", " + Mathf.F1(z) + ", " + Mathf.F1(w) + ")";
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI, Infinity = float.PositiveInfinity, NegativeInfinity = float.NegativeInfinity;
		public static readonly float Epsilon = float.Epsilon;
		internal static string F1(float v) => v.ToString("F1", CultureInfo.InvariantCulture);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Tan(float f) => (float)Math.Tan(f);
		public static float Asin(float f) => (float)Math.Asin(f);
		public static float Acos(float f) => (float)Math.Acos(f);
		public static float Atan(float f) => (float)Math.Atan(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Abs(float f) => Math.Abs(f);
		public static int Abs(int f) => Math.Abs(f);
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Min(params float[] v) { float m = v.Length > 0 ? v[0] : 0; foreach (var f in v) if (f < m) m = f; return m; }
		public static int Min(int a, int b) => a < b ? a : b;
		public static int Min(params int[] v) { int m = v.Length > 0 ? v[0] : 0; foreach (var f in v) if (f < m) m = f; return m; }
		public static float Max(float a, float b) => a > b ? a : b;
		public static float Max(params float[] v) { float m = v.Length > 0 ? v[0] : 0; foreach (var f in v) if (f > m) m = f; return m; }
		public static int Max(int a, int b) => a > b ? a : b;
		public static int Max(params int[] v) { int m = v.Length > 0 ? v[0] : 0; foreach (var f in v) if (f > m) m = f; return m; }
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Exp(float p) => (float)Math.Exp(p);
		public static float Log(float f) => (float)Math.Log(f);
		public static float Log(float f, float b) => (float)Math.Log(f, b);
		public static float Log10(float f) => (float)Math.Log10(f);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Round(float f) => (float)Math.Round(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Sign(float f) => f >= 0 ? 1f : -1f;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;
		public static float InverseLerp(float a, float b, float v) => a != b ? Clamp01((v - a) / (b - a)) : 0;
		public static float LerpAngle(float a, float b, float t) { float d = Repeat(b - a, 360); if (d > 180) d -= 360; return a + d * Clamp01(t); }
		public static float MoveTowards(float c, float t, float d) => Math.Abs(t - c) <= d ? t : c + Sign(t - c) * d;
		public static float MoveTowardsAngle(float c, float t, float d) { float dd = DeltaAngle(c, t); if (-d < dd && dd < d) return t; return MoveTowards(c, c + dd, d); }
		public static float DeltaAngle(float c, float t) { float d = Repeat(t - c, 360); if (d > 180) d -= 360; return d; }
		public static float Repeat(float t, float len) => Clamp(t - Floor(t / len) * len, 0, len);
		public static float PingPong(float t, float len) { t = Repeat(t, len * 2); return len - Math.Abs(t - len); }
		public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), Epsilon * 8);
		public static float SmoothStep(float from, float to, float t) { t = Clamp01(t); t = -2f * t * t * t + 3f * t * t; return to * t + from * (1f - t); }
		public static float SmoothDamp(float cur, float target, ref float vel, float time, float maxSpeed = Infinity) => SmoothDamp(cur, target, ref vel, time, maxSpeed, Time.deltaTime);
		public static float SmoothDamp(float cur, float target, ref float vel, float time, float maxSpeed, float dt)
		{
			time = Max(0.0001f, time); float o = 2f / time, x = o * dt, e = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float ch = cur - target, orig = target, maxCh = maxSpeed * time; ch = Clamp(ch, -maxCh, maxCh); target = cur - ch;
			float tmp = (vel + o * ch) * dt; vel = (vel - o * tmp) * e; float r = target + (ch + tmp) * e;
			if (orig - cur > 0 == r > orig) { r = orig; vel = (r - orig) / dt; }
			return r;
		}
		public static bool IsPowerOfTwo(int v) => v > 0 && (v & (v - 1)) == 0;
	}

	public struct Color : IEquatable<Color>
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color yellow => new Color(1, 0.921568632f, 0.0156862754f);
		public static Color cyan => new Color(0, 1, 1);
		public static Color magenta => new Color(1, 0, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color grey => gray;
		public static Color clear => new Color(0, 0, 0, 0);
		public float this[int i] { get { return i == 0 ? r : i == 1 ? g : i == 2 ? b : a; } set { if (i == 0) r = value; else if (i == 1) g = value; else if (i == 2) b = value; else a = value; } }
		public float grayscale => 0.299f * r + 0.587f * g + 0.114f * b;
		public static Color Lerp(Color x, Color y, float t) { t = Mathf.Clamp01(t); return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
		public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		public static Color operator *(Color x, Color y) => new Color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
		public static Color operator *(Color x, float f) => new Color(x.r * f, x.g * f, x.b * f, x.a * f);
		public static Color operator *(float f, Color x) => x * f;
		public static Color operator /(Color x, float f) => new Color(x.r / f, x.g / f, x.b / f, x.a / f);
		public static bool operator ==(Color x, Color y) => (Vector4)x == (Vector4)y;
		public static bool operator !=(Color x, Color y) => !(x == y);
		public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);
		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
		public static Color HSVToRGB(float h, float s, float v) => HSVToRGB(h, s, v, true);
		public static Color HSVToRGB(float h, float s, float v, bool hdr)
		{
			if (s == 0) return new Color(v, v, v);
			h = (h - (float)Math.Floor(h)) * 6f; int i = (int)Math.Floor(h); float f = h - i, p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
			switch (i % 6) { case 0: return new Color(v, t, p); case 1: return new Color(q, v, p); case 2: return new Color(p, v, t); case 3: return new Color(p, q, v); case 4: return new Color(t, p, v); default: return new Color(v, p, q); }
		}
		public static void RGBToHSV(Color c, out float H, out float S, out float V)
		{
			float max = Math.Max(c.r, Math.Max(c.g, c.b)), min = Math.Min(c.r, Math.Min(c.g, c.b)), d = max - min;
			V = max; S = max > 0 ? d / max : 0;
			if (d <= 0) { H = 0; return; }
			if (max == c.r) H = (c.g - c.b) / d; else if (max == c.g) H = 2 + (c.b - c.r) / d; else H = 4 + (c.r - c.g) / d;
			H /= 6f; if (H < 0) H += 1;
		}
		public bool Equals(Color o) => r == o.r && g == o.g && b == o.b && a == o.a;
		public override bool Equals(object o) => o is Color c && Equals(c);
		public override int GetHashCode() => ((Vector4)this).GetHashCode();
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
		static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public struct Rect : IEquatable<Rect>
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Rect(Vector2 pos, Vector2 size) : this(pos.x, pos.y, size.x, size.y) { }
		public static Rect zero => new Rect();
		public Vector2 position { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
		public Vector2 size { get { return new Vector2(width, height); } set { width = value.x; height = value.y; } }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } set { x = value.x - width / 2; y = value.y - height / 2; } }
		public Vector2 min => new Vector2(xMin, yMin);
		public Vector2 max => new Vector2(xMax, yMax);
		public float xMin { get { return Math.Min(x, x + width); } set { float m = xMax; x = value; width = m - x; } }
		public float yMin { get { return Math.Min(y, y + height); } set { float m = yMax; y = value; height = m - y; } }
		public float xMax { get { return Math.Max(x, x + width); } set { width = value - x; } }
		public float yMax { get { return Math.Max(y, y + height); } set { height = value - y; } }
		public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
		public bool Contains(Vector3 p) => Contains((Vector2)p);
		public bool Overlaps(Rect o) => o.xMax > xMin && o.xMin < xMax && o.yMax > yMin && o.yMin < yMax;
		public static bool operator ==(Rect a, Rect b) => a.Equals(b);
		public static bool operator !=(Rect a, Rect b) => !a.Equals(b);
		public bool Equals(Rect o) => x == o.x && y == o.y && width == o.width && height == o.height;
		public override bool Equals(object o) => o is Rect r && Equals(r);
		public override int GetHashCode() => x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return center + extents; } set { SetMinMax(min, value); } }
		public void SetMinMax(Vector3 mn, Vector3 mx) { extents = (mx - mn) * 0.5f; center = mn + extents; }
		public void Encapsulate(Vector3 p) { SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p)); }
		public void Encapsulate(Bounds b) { Encapsulate(b.min); Encapsulate(b.max); }
		public void Expand(float a) { extents += new Vector3(a, a, a) * 0.5f; }
		public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.y >= a.y && p.z >= a.z && p.x <= b.x && p.y <= b.y && p.z <= b.z; }
		public bool Intersects(Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
		public Vector3 ClosestPoint(Vector3 p) => Vector3.Max(min, Vector3.Min(max, p));
		public override string ToString() => "Center: " + center + ", Extents: " + extents;
	}

	public struct Ray
	{
		Vector3 o, d;
		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
		public Vector3 origin { get { return o; } set { o = value; } }
		public Vector3 direction { get { return d; } set { d = value.normalized; } }
		public Vector3 GetPoint(float distance) => o + d * distance;
		public override string ToString() => "Origin: " + o + ", Dir: " + d;
	}

	public struct LayerMask
	{
		int m;
		public int value { get { return m; } set { m = value; } }
		public static implicit operator int(LayerMask l) => l.m;
		public static implicit operator LayerMask(int i) => new LayerMask { m = i };
		internal static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string name) { int i = Array.IndexOf(Names, name); if (i >= 0) return i; i = EngineHost.Layers.IndexOf(name); return i < 0 ? -1 : 8 + i; }
		public static string LayerToName(int l) => l < Names.Length ? Names[l] : l - 8 < EngineHost.Layers.Count && l >= 8 ? EngineHost.Layers[l - 8] : "";
		public static int GetMask(params string[] names) { int r = 0; foreach (var n in names) { int l = NameToLayer(n); if (l >= 0) r |= 1 << l; } return r; }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random(EngineHost.Seed);
		public static int seed { set { rng = new System.Random(value); } }
		public static void InitState(int s) { rng = new System.Random(s); }
		public static float value => (float)rng.NextDouble();
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static Vector3 onUnitSphere { get { float z = Range(-1f, 1f), a = Range(0f, Mathf.PI * 2), r = Mathf.Sqrt(1 - z * z); return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z); } }
		public static Vector3 insideUnitSphere => onUnitSphere * Mathf.Pow(value, 1f / 3f);
		public static Vector2 insideUnitCircle { get { float a = Range(0f, Mathf.PI * 2), r = Mathf.Sqrt(value); return new Vector2(r * Mathf.Cos(a), r * Mathf.Sin(a)); } }
		public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));
		public static Quaternion rotationUniform => rotation;
		public static Color ColorHSV() => Color.HSVToRGB(value, value, value);
	}
}
