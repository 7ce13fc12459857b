// Stand-in for Unity's physics: collider shapes (sphere, box, capsule as a box, mesh as its
// box), OverlapSphere, Raycast, trigger and collision messages from overlaps each frame, and
// gravity that drops a body onto the collider below it. Nothing more of a body simulation: a
// physics engine is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Sphere colliders are tested as true spheres; every other shape is tested as its box, so
	/// rounded or mesh surfaces give hits and overlaps that Unity's own shapes would not.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		internal virtual bool IsSphere { get { return false; } }
		internal float Radius { get { Vector3 s = transform.lossyScale; return LocalSize.x / 2 * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal Vector3 WorldCenter { get { return transform.TransformPoint(LocalCenter); } }

		internal Vector3 Closest(Vector3 p)
		{
			if (IsSphere) { Vector3 d = p - WorldCenter; return d.magnitude <= Radius ? p : WorldCenter + d.normalized * Radius; }
			Vector3 l = transform.InverseTransformPoint(p), c = LocalCenter, h = LocalSize / 2;
			l = new Vector3(Mathf.Clamp(l.x, c.x - h.x, c.x + h.x), Mathf.Clamp(l.y, c.y - h.y, c.y + h.y), Mathf.Clamp(l.z, c.z - h.z, c.z + h.z));
			return transform.TransformPoint(l);
		}
		internal bool Contains(Vector3 p) { return Vector3.Distance(Closest(p), p) < 1e-4f; }

		internal bool Overlaps(Collider o)
		{
			if (IsSphere) return Vector3.Distance(o.Closest(WorldCenter), WorldCenter) <= Radius;
			if (o.IsSphere) return o.Overlaps(this);
			Bounds a = bounds, b = o.bounds;
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
		}

		public Bounds bounds
		{
			get
			{
				Vector3 c = LocalCenter, h = LocalSize / 2, min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 w = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
					max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
				}
				return new Bounds((min + max) / 2, max - min);
			}
		}

		/// <summary>Distance along the ray to the shape, or -1.</summary>
		internal float Cast(Ray ray)
		{
			if (IsSphere)
			{
				Vector3 oc = ray.origin - WorldCenter;
				float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - Radius * Radius, disc = b * b - c;
				if (disc < 0) return -1;
				float t = -b - (float)Math.Sqrt(disc);
				return t >= 0 ? t : -1;
			}
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 lo = LocalCenter - LocalSize / 2, hi = LocalCenter + LocalSize / 2;
			float tmin = 0, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return -1;
			}
			return Vector3.Distance(ray.origin, transform.TransformPoint(o + d * tmin));
		}
		internal override void CopyFrom(Component other, Func<object, object> map) { Collider o = (Collider)other; enabled = o.enabled; isTrigger = o.isTrigger; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2, radius * 2, radius * 2); } }
		internal override bool IsSphere { get { return true; } }
		internal override void CopyFrom(Component other, Func<object, object> map) { base.CopyFrom(other, map); SphereCollider o = (SphereCollider)other; center = o.center; radius = o.radius; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
		internal override void CopyFrom(Component other, Func<object, object> map) { base.CopyFrom(other, map); BoxCollider o = (BoxCollider)other; center = o.center; size = o.size; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// The capsule is treated as a box, twice the radius wide and its height tall, so its
		/// rounded ends count as square corners; Unity tests the real capsule.
		/// </summary>
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2, height, radius * 2); } }
		internal override void CopyFrom(Component other, Func<object, object> map) { base.CopyFrom(other, map); CapsuleCollider o = (CapsuleCollider)other; center = o.center; radius = o.radius; height = o.height; }
	}

	/// <summary>A mesh collider is taken as the unit box of its object.</summary>
	public class MeshCollider : Collider { }

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
		internal float fallSpeed;
		internal override void CopyFrom(Component other, Func<object, object> map) { Rigidbody o = (Rigidbody)other; useGravity = o.useGravity; isKinematic = o.isKinematic; }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 2;
		public const int DefaultRaycastLayers = ~(1 << IgnoreRaycastLayer);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		internal static void Reset() { touching = new HashSet<Tuple<Collider, Collider>>(); }

		static List<Collider> All()
		{
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		public static Collider[] OverlapSphere(Vector3 p, float r) { return OverlapSphere(p, r, -1); }
		public static Collider[] OverlapSphere(Vector3 p, float r, int mask)
		{
			return All().Where(c => (mask & 1 << c.gameObject.layer) != 0 && Vector3.Distance(c.Closest(p), p) <= r).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float dist) { return Raycast(ray, out hit, dist, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit, float dist) { return Raycast(new Ray(o, d), out hit, dist, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit) { return Raycast(new Ray(o, d), out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 o, Vector3 d, float dist) { RaycastHit h; return Raycast(new Ray(o, d), out h, dist, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 o, Vector3 d, float dist, int mask) { RaycastHit h; return Raycast(new Ray(o, d), out h, dist, mask); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float dist, int mask)
		{
			hit = new RaycastHit();
			float best = dist;
			foreach (Collider c in All())
			{
				if ((mask & 1 << c.gameObject.layer) == 0 || c.Contains(ray.origin)) continue;
				float t = c.Cast(ray);
				// The normal is the reversed ray direction, not the surface normal at the hit
				// point that Unity gives.
				if (t >= 0 && t <= best) { best = t; hit = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t), normal = -ray.direction }; }
			}
			return hit.collider != null;
		}

		/// <summary>Sends OnTriggerEnter/Exit and OnCollisionEnter for pairs that start or stop overlapping.</summary>
		internal static void Simulate()
		{
			// Only trigger enter and exit and collision enter are sent, and only once per pair of
			// colliders per frame; Unity also sends OnCollisionStay, OnCollisionExit and
			// OnTriggerStay.
			List<Collider> all = All();
			Fall(all);
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == null && rb == null || a.transform.root == b.transform.root || !a.Overlaps(b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger) { Tell(a, b, "OnTriggerEnter", b); Tell(b, a, "OnTriggerEnter", a); }
					else
					{
						// Each contact has only its point set, so its normal stays zero, while
						// Unity fills in the contact normal.
						Tell(a, b, "OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { point = b.Closest(a.WorldCenter) } } });
						Tell(b, a, "OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { point = a.Closest(b.WorldCenter) } } });
					}
				}
			foreach (Tuple<Collider, Collider> gone in touching.Where(p => !now.Contains(p)).ToList())
				if ((gone.Item1.isTrigger || gone.Item2.isTrigger) && !gone.Item1.destroyed && !gone.Item2.destroyed)
				{ Tell(gone.Item1, gone.Item2, "OnTriggerExit", gone.Item2); Tell(gone.Item2, gone.Item1, "OnTriggerExit", gone.Item1); }
			touching = now;
		}

		/// <summary>A non-kinematic body with gravity falls until its collider rests on the top of a
		/// non-trigger collider below it.</summary>
		static void Fall(List<Collider> all)
		{
			foreach (Collider body in all)
			{
				Rigidbody r = body.GetComponent<Rigidbody>();
				if (r == null || body.isTrigger) continue;
				if (!r.useGravity || r.isKinematic) { r.fallSpeed = 0; continue; }
				Bounds b = body.bounds;
				float ground = float.NegativeInfinity;
				foreach (Collider c in all)
				{
					if (c.isTrigger || c.transform.root == body.transform.root) continue;
					Bounds o = c.bounds;
					if (o.max.y <= b.min.y + 0.1f && o.max.y > ground
						&& o.min.x < b.max.x && b.min.x < o.max.x && o.min.z < b.max.z && b.min.z < o.max.z) ground = o.max.y;
				}
				// Gravity here is a fixed 9.81 downward, stepped with the frame's deltaTime and
				// stopped at the ground found above, where Unity steps bodies on its fixed
				// timestep.
				r.fallSpeed += 9.81f * Time.deltaTime;
				float drop = r.fallSpeed * Time.deltaTime;
				if (b.min.y - drop <= ground) { drop = b.min.y - ground; r.fallSpeed = 0; }
				r.transform.position += Vector3.down * drop;
			}
		}

		static void Tell(Collider self, Collider other, string message, object arg)
		{
			Engine.Send(self.gameObject, message, arg);
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.gameObject != self.gameObject) Engine.Send(r.gameObject, message, arg);
		}
	}
}
