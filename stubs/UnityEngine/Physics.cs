// Stand-in for Unity: plain physics. Colliders are axis-aligned boxes, rigidbodies move by their velocity, rays hit the nearest box, overlapping boxes raise trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public bool isTrigger;
		public bool enabled = true;

		internal Vector3 min { get { return transform.position - Extent(); } }
		internal Vector3 max { get { return transform.position + Extent(); } }

		Vector3 Extent()
		{
			Vector3 s = transform.localScale;
			return new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
		}

		internal bool Holds(Vector3 p) { return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z; }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public enum RigidbodyConstraints { None, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		/// <summary>
		/// Stored only: Step never reads it, so a body set to FreezeAll still falls and moves,
		/// unlike Unity.
		/// </summary>
		public RigidbodyConstraints constraints;
		/// <summary>
		/// Moves the transform at once, whereas Unity applies the move during the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	/// <summary>What a body touched: the other side's rigidbody object when it has one, else its collider's object.</summary>
	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		static IEnumerable<Collider> Boxes()
		{
			return GameObject.live.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
		}

		/// <summary>The project's physics setting: whether rays hit trigger boxes.</summary>
		public static bool queriesHitTriggers = true;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float max_distance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = max_distance;
			foreach (Collider c in Boxes())
			{
				if (c.Holds(origin) || c.isTrigger && !queriesHitTriggers) continue;
				float t = Enter(origin, d, c.min, c.max);
				if (t >= 0f && t <= best)
				{
					best = t;
					hit = new RaycastHit { collider = c, point = origin + d * t, distance = t };
				}
			}
			return hit.collider != null;
		}

		// Distance along the ray where it enters the box, or -1.
		static float Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float near = 0f, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(ds[i]) < 1E-07f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return -1f;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				near = Mathf.Max(near, t1);
				far = Mathf.Min(far, t2);
				if (near > far) return -1f;
			}
			return near;
		}

		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>One fixed step: rigidbodies fall and move and rest on the fixed boxes under them, then every overlapping
		/// (or, for solid boxes, touching) pair gets its messages.</summary>
		internal static void Step()
		{
			Collider[] boxes = Boxes().ToArray();
			foreach (GameObject g in GameObject.live.ToArray())
				foreach (Rigidbody r in g.components.OfType<Rigidbody>().ToArray())
					if (g.activeInHierarchy)
					{
						// Every active rigidbody gets gravity, and solid rigidbodies never push
						// each other apart, unlike Unity.
						r.velocity = r.velocity + gravity * Time.fixedDeltaTime;
						Collider[] own = boxes.Where(c => !c.isTrigger && c.attachedRigidbody == r).ToArray();
						float[] bottoms = own.Select(c => c.min.y).ToArray();
						r.transform.position = r.transform.position + r.velocity * Time.fixedDeltaTime;
						for (int i = 0; i < own.Length; i++) Rest(r, own[i], bottoms[i], boxes);
					}
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					if (a.destroyed || b.destroyed || !Overlap(a, b, a.isTrigger || b.isTrigger ? 0f : 0.01f)) continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == null && rb == null || ra == rb) continue;
					if (a.isTrigger || b.isTrigger)
					{
						// Only the Stay messages are sent, so the Enter and Exit messages Unity
						// also raises never come from this stub.
						Tell(a, ra, "OnTriggerStay", b);
						Tell(b, rb, "OnTriggerStay", a);
					}
					else
					{
						// Unity can report several contacts, but here there is always one, the
						// centre of the boxes' shared region.
						Vector3 point = (Vector3.Max(a.min, b.min) + Vector3.Min(a.max, b.max)) * 0.5f;
						ContactPoint[] contacts = { new ContactPoint { point = point } };
						Tell(a, ra, "OnCollisionStay", new Collision { gameObject = (rb != null ? rb.gameObject : b.gameObject), contacts = contacts });
						Tell(b, rb, "OnCollisionStay", new Collision { gameObject = (ra != null ? ra.gameObject : a.gameObject), contacts = contacts });
					}
				}
		}

		// Boxes closer than the gap count as overlapping.
		static bool Overlap(Collider a, Collider b, float gap)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x + gap && bmin.x < amax.x + gap && amin.y < bmax.y + gap && bmin.y < amax.y + gap && amin.z < bmax.z + gap && bmin.z < amax.z + gap;
		}

		// A body whose box sinks into, or falls through the top of, a solid box without a rigidbody is lifted onto that top
		// and stops falling.
		static void Rest(Rigidbody r, Collider own, float bottom_before, Collider[] boxes)
		{
			foreach (Collider c in boxes)
			{
				if (c.isTrigger || c.destroyed || own.destroyed || c.attachedRigidbody != null) continue;
				Vector3 a = own.min, b = own.max;
				bool across = a.x < c.max.x && c.min.x < b.x && a.z < c.max.z && c.min.z < b.z;
				if (across && a.y < c.max.y && (b.y > c.min.y || bottom_before >= c.max.y))
				{
					r.transform.position = r.transform.position + new Vector3(0f, c.max.y - a.y, 0f);
					if (r.velocity.y < 0f) r.velocity = new Vector3(r.velocity.x, 0f, r.velocity.z);
				}
			}
		}

		static void Tell(Collider own, Rigidbody body, string message, object other)
		{
			List<GameObject> targets = new List<GameObject> { own.gameObject };
			if (body != null && body.gameObject != own.gameObject) targets.Add(body.gameObject);
			foreach (GameObject g in targets)
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
					if (!m.destroyed && m.enabled && m.started) Frames.Invoke(m, message, other);
		}
	}
}
