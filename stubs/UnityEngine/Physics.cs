// Stand-in for the Unity engine (UnityEngine): box and sphere colliders, Physics.Raycast, trigger
// enter/exit checked every frame, and the perspective camera's screen-to-world mapping.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal bool Usable { get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.isAsset; } }
		/// <summary>Distance along the ray to the surface, or null.</summary>
		internal abstract float? Intersect(Ray ray);
		internal abstract Vector3 ClosestPoint(Vector3 p);
		internal abstract Vector3 WorldCenter { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		Vector3 HalfExtents { get { return Vector3.Scale(transform.lossyScale, size) * 0.5f; } }

		internal override float? Intersect(Ray ray)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 o = inv * (ray.origin - WorldCenter), d = inv * ray.direction, h = HalfExtents;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, hi = Math.Abs(i == 0 ? h.x : i == 1 ? h.y : h.z);
				if (Math.Abs(di) < 1e-8f) { if (oi < -hi || oi > hi) return null; continue; }
				float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < Math.Max(tmin, 0f)) return null;
			return Math.Max(tmin, 0f);
		}

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - WorldCenter), h = HalfExtents;
			local = new Vector3(Mathf.Clamp(local.x, -Math.Abs(h.x), Math.Abs(h.x)), Mathf.Clamp(local.y, -Math.Abs(h.y), Math.Abs(h.y)), Mathf.Clamp(local.z, -Math.Abs(h.z), Math.Abs(h.z)));
			return WorldCenter + transform.rotation * local;
		}

		/// <summary>Separating-axis test between two oriented boxes.</summary>
		internal bool Overlaps(BoxCollider other)
		{
			Vector3[] a = Axes(), b = other.Axes();
			var axes = new List<Vector3>(a.Concat(b));
			foreach (Vector3 x in a) foreach (Vector3 y in b) { Vector3 c = Vector3.Cross(x, y); if (c.magnitude > 1e-5f) axes.Add(c.normalized); }
			Vector3 delta = other.WorldCenter - WorldCenter;
			foreach (Vector3 axis in axes)
				if (Math.Abs(Vector3.Dot(delta, axis)) > Radius(axis) + other.Radius(axis)) return false;
			return true;
		}
		Vector3[] Axes() { Quaternion r = transform.rotation; return new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward }; }
		float Radius(Vector3 axis)
		{
			Vector3 h = HalfExtents; Vector3[] ax = Axes();
			return Math.Abs(h.x * Vector3.Dot(ax[0], axis)) + Math.Abs(h.y * Vector3.Dot(ax[1], axis)) + Math.Abs(h.z * Vector3.Dot(ax[2], axis));
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		[NonSerialized] internal Vector3? lastCenter;
		internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }

		internal override float? Intersect(Ray ray)
		{
			Vector3 oc = ray.origin - WorldCenter;
			float b = Vector3.Dot(oc, ray.direction), c = Vector3.Dot(oc, oc) - WorldRadius * WorldRadius, disc = b * b - c;
			if (disc < 0f) return null;
			float sq = (float)Math.Sqrt(disc), t = -b - sq;
			if (t < 0f) t = -b + sq;
			return t < 0f ? (float?)null : Math.Max(0f, -b - sq);
		}
		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 d = p - WorldCenter;
			return d.magnitude <= WorldRadius ? p : WorldCenter + d.normalized * WorldRadius;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		const float TeleportDistance = 4f;
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in AllColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// A ray whose origin is inside a collider hits it here at distance 0, since both
				// Intersect methods clamp the entry distance to 0, while Unity's raycasts do not
				// report a collider that contains the ray's origin.
				float? t = c.Intersect(ray);
				if (t.HasValue && t.Value <= best)
				{
					best = t.Value; found = true;
					hitInfo = new RaycastHit { collider = c, distance = t.Value, point = ray.origin + ray.direction * t.Value };
				}
			}
			return found;
		}

		static List<Collider> AllColliders() { return Engine.SceneObjects().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Usable).ToList(); }

		static bool Overlap(Collider a, Collider b)
		{
			if (a is BoxCollider ba && b is BoxCollider bb) return ba.Overlaps(bb);
			// A sphere is tested along its path since the last check, unlike Unity's default
			// discrete detection, which looks only at current positions; when both colliders are
			// spheres only a's path is swept and b is taken where it is now.
			if (a is SphereCollider sa) return Swept(sa, b);
			if (b is SphereCollider sb) return Swept(sb, a);
			return false;
		}

		/// <summary>
		/// A sphere touches the other collider anywhere along its move since the last check, so that a
		/// fast ball does not pass through a thin wall between two frames. A jump longer than
		/// TeleportDistance is a teleport, not a move, and only its end counts.
		/// </summary>
		static bool Swept(SphereCollider s, Collider other)
		{
			Vector3 to = s.WorldCenter, from = s.lastCenter ?? to;
			float r = s.WorldRadius, length = Vector3.Distance(from, to);
			if (length > TeleportDistance) { from = to; length = 0f; }
			int steps = Math.Max(1, (int)Math.Ceiling(length / Math.Max(r * 0.5f, 1e-3f)));
			for (int i = 0; i <= steps; i++)
			{
				Vector3 c = Vector3.Lerp(from, to, (float)i / steps);
				if (Vector3.Distance(other.ClosestPoint(c), c) <= r) return true;
			}
			return false;
		}

		/// <summary>Sends OnTriggerEnter/OnTriggerExit to both objects when a pair with a trigger starts or stops touching.</summary>
		internal static void CheckTriggers()
		{
			List<Collider> all = AllColliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Any overlapping pair with a trigger counts, with no Rigidbody needed on
					// either object, unlike Unity, which sends trigger messages only when at least
					// one of the two has a Rigidbody.
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
					now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> pair in now.Where(p => !touching.Contains(p)).ToList())
			{
				Engine.Send(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
				Engine.Send(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
			}
			foreach (Tuple<Collider, Collider> pair in touching.Where(p => !now.Contains(p)).ToList())
			{
				if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
				Engine.Send(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
				Engine.Send(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (SphereCollider s in all.OfType<SphereCollider>()) s.lastCenter = s.WorldCenter;
		}
		internal static void Reset() { touching.Clear(); }
	}

	/// <summary>A perspective camera: vertical field of view, aspect from the screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				return Engine.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		Vector3 ViewDirection(Vector3 screen)
		{
			float tanHalf = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			float nx = 2f * screen.x / Screen.width - 1f, ny = 2f * screen.y / Screen.height - 1f;
			return new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1f);
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * ViewDirection(position)); }
		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (ViewDirection(position) * position.z); }
	}
}
