// Stand-in for the Unity engine's physics (colliders, Rigidbody, raycasts, trigger and collision messages) and NavMeshAgent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezeAll = 126
	}
	public enum QueryTriggerInteraction { UseGlobal, Ignore }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => go.GetComponentInParent<Rigidbody>() ?? go.GetComponentsInParent<Rigidbody>(true).FirstOrDefault();
		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal virtual Vector3 LocalSize => Vector3.one;
		public Bounds bounds
		{
			get
			{
				var t = transform; var c = LocalCenter; var e = LocalSize * 0.5f; var b = new Bounds(t.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++) b.Encapsulate(t.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}
		/// <summary>Distance along the ray to the surface, or -1; box test in the collider's local space by default.</summary>
		internal virtual float Hit(Ray r, out Vector3 normal)
		{
			var t = transform; Vector3 o = t.InverseTransformPoint(r.origin) - LocalCenter, d = t.InverseTransformPoint(r.origin + r.direction) - LocalCenter - o, e = LocalSize * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = 0; float sign = 1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < -e[i] || o[i] > e[i]) { normal = default; return -1; } continue; }
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				float s = -1; if (t1 > t2) { var x = t1; t1 = t2; t2 = x; s = 1; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				tmax = Math.Min(tmax, t2);
			}
			normal = default;
			if (tmin > tmax || tmin < 0) return -1;
			var n = Vector3.zero; n[axis] = sign; normal = t.TransformDirection(n).normalized;
			return Vector3.Distance(r.origin, t.TransformPoint(o + d * tmin + LocalCenter));
		}
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default; float d = Hit(ray, out var n);
			if (d < 0 || d > maxDistance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(d), normal = n, distance = d, collider = this }; return true;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => size;
	}
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => Vector3.one * radius * 2;
		internal override float Hit(Ray r, out Vector3 normal)
		{
			var s = transform.lossyScale; float rad = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			return Physics.HitSphere(r, transform.TransformPoint(center), rad, out normal);
		}
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize { get { var v = Vector3.one * radius * 2; v[direction] = Math.Max(height, radius * 2); return v; } }
		internal override float Hit(Ray r, out Vector3 normal)
		{
			var t = transform; var s = t.lossyScale; var ax = Vector3.zero; ax[direction] = 1;
			float rs = 0; for (int i = 0; i < 3; i++) if (i != direction) rs = Math.Max(rs, Math.Abs(s[i]));
			float rad = radius * rs, half = Math.Max(0, height * Math.Abs(s[direction]) * 0.5f - rad);
			Vector3 c = t.TransformPoint(center), u = t.TransformDirection(ax).normalized, a = c - u * half, b = c + u * half;
			float best = -1; normal = default;
			foreach (var p in new[] { a, b }) { float h = Physics.HitSphere(r, p, rad, out var n); if (h >= 0 && (best < 0 || h < best)) { best = h; normal = n; } }
			// cylinder part
			Vector3 oc = r.origin - a, dp = r.direction - u * Vector3.Dot(r.direction, u), op = oc - u * Vector3.Dot(oc, u);
			float A = Vector3.Dot(dp, dp), B = 2 * Vector3.Dot(dp, op), C = Vector3.Dot(op, op) - rad * rad, disc = B * B - 4 * A * C;
			if (A > 1e-9f && disc >= 0)
			{
				float h = (-B - (float)Math.Sqrt(disc)) / (2 * A);
				var p = r.GetPoint(h); float along = Vector3.Dot(p - a, u);
				if (h >= 0 && along >= 0 && along <= 2 * half && (best < 0 || h < best)) { best = h; normal = (p - (a + u * along)).normalized; }
			}
			return best;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		/// <summary>
		/// Unity also has ForceMode.VelocityChange, which this stub's enum lacks; any mode value
		/// not handled here is added to the velocity unchanged, which is what VelocityChange does
		/// in Unity.
		/// </summary>
		Vector3 Dv(Vector3 f, ForceMode m) => m == ForceMode.Force ? f / mass * Time.fixedDeltaTime : m == ForceMode.Acceleration ? f * Time.fixedDeltaTime : m == ForceMode.Impulse ? f / mass : f;
		/// <summary>
		/// Unity gathers forces and applies them in the next physics step, but this stub changes
		/// velocity at once, so reading velocity straight after AddForce already shows the change.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!isKinematic) velocity += Dv(force, mode); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
		/// <summary>
		/// Torque here is divided by mass, whereas Unity divides it by the body's inertia tensor,
		/// so spin rates differ from Unity's.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!isKinematic) angularVelocity += Dv(torque, mode); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => AddTorque(transform.TransformDirection(torque), mode);
		/// <summary>
		/// Gravity is never applied here even when useGravity is true, unlike Unity, and nothing
		/// stops bodies from passing through one another.
		/// </summary>
		internal void Integrate(float dt)
		{
			if (isKinematic) return;
			var c = constraints; var v = velocity;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			velocity = v * Math.Max(0, 1 - drag * dt);
			transform.position += velocity * dt;
			var w = angularVelocity;
			if ((c & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
			if ((c & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
			if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
			angularVelocity = w * Math.Max(0, 1 - angularDrag * dt);
			if (w != Vector3.zero) transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
	}
	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
	}
	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider?.gameObject;
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		internal static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

		internal static float HitSphere(Ray r, Vector3 c, float rad, out Vector3 normal)
		{
			normal = default; Vector3 oc = r.origin - c; float b = Vector3.Dot(oc, r.direction), cc = Vector3.Dot(oc, oc) - rad * rad, disc = b * b - cc;
			if (disc < 0 || cc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc); if (t < 0) return -1;
			normal = (r.GetPoint(t) - c).normalized; return t;
		}
		static IEnumerable<Collider> Colliders() => EngineHost.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.Alive.OfType<Collider>()).Where(c => c.enabled);
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{
			var l = new List<RaycastHit>();
			// Hits are sorted by distance here; Unity gives RaycastAll results in no set order.
			foreach (var c in Colliders().ToList())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && !(q == QueryTriggerInteraction.Ignore && c.isTrigger) && c.Raycast(ray, out var h, maxDistance)) l.Add(h);
			return l.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => RaycastAll(new Ray(origin, direction), maxDistance, layerMask, q);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{
			var all = RaycastAll(ray, maxDistance, layerMask, q); hitInfo = all.FirstOrDefault(); return all.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, q);

		/// <summary>One fixed step: rigidbodies and agents move, then trigger and collision messages for overlapping bounds.</summary>
		internal static void Simulate(float dt)
		{
			var live = EngineHost.Live().Where(g => g.activeInHierarchy).ToList();
			foreach (var rb in live.SelectMany(g => g.Alive.OfType<Rigidbody>()).ToList()) if (!rb.destroyed) rb.Integrate(dt);
			foreach (var a in live.SelectMany(g => g.Alive.OfType<AI.NavMeshAgent>()).ToList()) if (!a.destroyed && a.enabled) a.Move(dt);
			// Unlike Unity, overlap is tested only on world-space bounding boxes, OnCollisionStay
			// and OnCollisionExit are never sent, and overlapping bodies are not pushed apart.
			var cols = Colliders().ToList(); var bounds = cols.Select(c => c.bounds).ToList(); var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j]; Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == null && rb == null || ra != null && ra == rb || !bounds[i].Intersects(bounds[j])) continue;
					bool trig = a.isTrigger || b.isTrigger;
					if (!trig && !(ra != null && !ra.isKinematic || rb != null && !rb.isKinematic)) continue;
					var key = a.id < b.id ? (a, b) : (b, a); now.Add(key);
					bool enter = !pairs.Contains(key);
					if (trig) { Both(a, b, enter ? "OnTriggerEnter" : "OnTriggerStay", a, b); continue; }
					if (!enter) continue;
					// The contact point and normal come from the two bounds centres, not from the
					// surfaces that actually touch as in Unity.
					var p = (bounds[i].center + bounds[j].center) * 0.5f; var n = (bounds[i].center - bounds[j].center).normalized;
					var rv = (ra != null ? ra.velocity : Vector3.zero) - (rb != null ? rb.velocity : Vector3.zero);
					Send(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = rv, contacts = new[] { new ContactPoint { point = p, normal = n, thisCollider = a, otherCollider = b } } });
					Send(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = -rv, contacts = new[] { new ContactPoint { point = p, normal = -n, thisCollider = b, otherCollider = a } } });
				}
			foreach (var k in pairs.Where(k => !now.Contains(k)).ToList())
				if (!k.Item1.destroyed && !k.Item2.destroyed && (k.Item1.isTrigger || k.Item2.isTrigger)) Both(k.Item1, k.Item2, "OnTriggerExit", k.Item1, k.Item2);
			pairs = now;
		}
		static void Both(Collider a, Collider b, string msg, Collider x, Collider y) { Send(a, msg, b); Send(b, msg, a); }
		static void Send(Collider self, string msg, object arg)
		{
			if (self.destroyed) return;
			EngineHost.Send(self.gameObject, msg, arg, false);
			var rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) EngineHost.Send(rb.gameObject, msg, arg, false);
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 dest; bool path;
		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }
		public float baseOffset { get; set; }
		public bool updateRotation { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool isStopped { get; set; }
		public Vector3 velocity { get; set; }
		public bool hasPath => path;
		public Vector3 destination { get { return dest; } set { SetDestination(value); } }
		/// <summary>
		/// SetDestination always succeeds and hasPath turns true at once, whereas Unity computes
		/// the path asynchronously and returns false when the agent is not on a navigation mesh.
		/// </summary>
		public bool SetDestination(Vector3 target) { dest = target; path = true; return true; }
		[Obsolete] public void Stop() { isStopped = true; velocity = Vector3.zero; }
		/// <summary>
		/// The agent moves in a straight line toward the destination with no navigation mesh or
		/// obstacle avoidance, and baseOffset is not applied, unlike Unity's agent.
		/// </summary>
		internal void Move(float dt)
		{
			if (!path || isStopped) return;
			var t = transform; var d = dest - t.position; float dist = d.magnitude;
			if (dist <= stoppingDistance + 1e-4f) { path = false; velocity = Vector3.zero; return; }
			float step = Math.Min(speed * dt, dist - stoppingDistance);
			velocity = d / dist * speed;
			if (updatePosition) t.position += d / dist * step;
			var flat = new Vector3(d.x, 0, d.z); if (updateRotation && flat.sqrMagnitude > 1e-6f) t.rotation = Quaternion.LookRotation(flat);
			if (dist - step <= stoppingDistance + 1e-4f) { path = false; velocity = Vector3.zero; }
		}
	}
}
