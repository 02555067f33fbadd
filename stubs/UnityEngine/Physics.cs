// Stand-in for the Unity engine (UnityEngine): a plain physics: rigidbodies move by their velocity, box
// overlaps send trigger/collision enter and exit messages, raycasts hit boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	// No gravity, no collision response.
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public float mass { get; set; } = 1f;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			// Force and Acceleration change velocity at once here, by one fixed step's worth;
			// Unity gathers forces and applies them in its next physics step.
			if (mode == ForceMode.Force) velocity += force * (Time.fixedDeltaTime / mass);
			else if (mode == ForceMode.Acceleration) velocity += force * Time.fixedDeltaTime;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
	}

	// A world axis-aligned box.
	internal struct Box { public Vector3 min, max; }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentT)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal virtual Box WorldBounds() { return new Box { min = transform.position, max = transform.position }; }

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Box b = WorldBounds();
			return Vector3.Min(Vector3.Max(position, b.min), b.max);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override Box WorldBounds()
		{
			Vector3 h = size * 0.5f, min = Vector3.one * float.MaxValue, max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
			return new Box { min = min, max = max };
		}
	}

	// What the other side of a contact was.
	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Player", "Platform", "Floor", "Wall", "PlatformJump", "Obstacle" };

		public int value { get; set; }
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }

		/// <summary>
		/// Layer names come from this fixed table, not from the project settings as in Unity.
		/// </summary>
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		static Dictionary<long, Collider[]> contacts = new Dictionary<long, Collider[]>();

		// Nearest enabled, non-trigger box of an active object in the mask (one the ray starts inside is not hit).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				// Triggers are always skipped here, while Unity's Raycast hits triggers by default
				// (Physics.queriesHitTriggers is on).
				if (c.isTrigger || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				Box b = c.WorldBounds();
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				for (int k = 0; k < 3 && tmin <= tmax; k++)
				{
					if (Mathf.Abs(d[k]) < 1e-9f)
					{
						if (origin[k] < b.min[k] || origin[k] > b.max[k]) tmax = float.NegativeInfinity;
						continue;
					}
					float t1 = (b.min[k] - origin[k]) / d[k], t2 = (b.max[k] - origin[k]) / d[k];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					tmin = Mathf.Max(tmin, t1);
					tmax = Mathf.Min(tmax, t2);
				}
				if (tmin > tmax || tmin < 0f || tmin > best) continue;
				best = tmin;
				found = true;
				hitInfo = new RaycastHit { point = origin + d * tmin, distance = tmin, collider = c };
			}
			return found;
		}

		static List<Collider> Colliders()
		{
			List<Collider> l = new List<Collider>();
			foreach (GameObject go in Engine.scene)
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is Collider col && col.enabled) l.Add(col);
			return l;
		}

		// One physics step: move, then report contacts that began or ended.
		internal static void Step()
		{
			foreach (GameObject go in Engine.scene.ToArray())
				if (go.activeInHierarchy && !go.destroyed)
					foreach (Component c in go.components.ToArray())
						if (c is Rigidbody rb && !rb.isKinematic && rb.velocity != Vector3.zero)
							rb.transform.position += rb.velocity * Time.fixedDeltaTime;

			List<Collider> cols = Colliders();
			Box[] boxes = new Box[cols.Count];
			Rigidbody[] bodies = new Rigidbody[cols.Count];
			for (int i = 0; i < cols.Count; i++) { boxes[i] = cols[i].WorldBounds(); bodies[i] = cols[i].attachedRigidbody; }
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			List<Collider[]> enters = new List<Collider[]>(), exits = new List<Collider[]>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					// Any rigidbody on either side makes a contact here, kinematic ones included;
					// Unity sends collision messages only when a non-kinematic rigidbody takes
					// part.
					if ((bodies[i] == null && bodies[j] == null) || ReferenceEquals(bodies[i], bodies[j]) || !Overlap(boxes[i], boxes[j])) continue;
					long key = Key(cols[i], cols[j]);
					now[key] = new[] { cols[i], cols[j] };
					if (!contacts.ContainsKey(key)) enters.Add(now[key]);
				}
			HashSet<Collider> live = new HashSet<Collider>(cols, ReferenceEqualityComparer.Instance);
			foreach (KeyValuePair<long, Collider[]> kv in contacts)
				if (!now.ContainsKey(kv.Key) && live.Contains(kv.Value[0]) && live.Contains(kv.Value[1])) exits.Add(kv.Value);
			contacts = now;
			// Only enter and exit are sent; Unity also sends OnTriggerStay and OnCollisionStay on
			// every physics step while a contact lasts.
			foreach (Collider[] p in enters) Report(p[0], p[1], true);
			foreach (Collider[] p in exits) Report(p[0], p[1], false);
		}

		static long Key(Collider a, Collider b) { return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id; }

		static bool Overlap(Box a, Box b)
		{
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
		}

		static void Report(Collider a, Collider b, bool enter)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			string msg = trigger ? (enter ? "OnTriggerEnter" : "OnTriggerExit") : (enter ? "OnCollisionEnter" : "OnCollisionExit");
			Tell(a, b, msg, trigger);
			Tell(b, a, msg, trigger);
		}

		// To the collider's object and, if elsewhere, its rigidbody's object; disabled scripts too.
		static void Tell(Collider self, Collider other, string msg, bool trigger)
		{
			object arg = trigger ? (object)other : new Collision { collider = other };
			Engine.Deliver(self.gameObject, msg, arg);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, self.gameObject)) Engine.Deliver(rb.gameObject, msg, arg);
		}

		internal static void Reset() { contacts.Clear(); }
	}
}
