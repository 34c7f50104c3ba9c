// Stand-in for Unity's Physics2D (the Unity engine is not rebuilt): gravity, the queries
// (OverlapPointAll/NonAlloc, OverlapBoxAll, RaycastAll) with layer masks over the active and
// enabled colliders of the scene, and Step, which the frame loop calls once per fixed step: it
// integrates the bodies, then finds the pairs of colliders that started to touch (one of them on a
// moving body, as Unity requires) and sends OnTriggerEnter2D(Collider2D) or
// OnCollisionEnter2D(Collision2D) to each side. No collision response: bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics2D {
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
		public static bool queriesHitTriggers { get; set; } = true;
		public static bool queriesStartInColliders { get; set; } = true;

		// ---- queries ----
		// the live colliders the mask, depth range and trigger setting let through, with their world
		// shapes; near: only those that can reach that point
		static List<Collider2D> Candidates(int layerMask, float minDepth, float maxDepth, Vector2? near = null) {
			var found = new List<Collider2D>();
			foreach (Collider2D c in Collider2D.all) {
				if (c.gameObject_ == null || (layerMask & (1 << c.gameObject_.layer)) == 0 || !c.Live) continue;
				if (c.isTrigger && !queriesHitTriggers) continue;
				WorldFrame f = WorldFrame.Of(c.transform);
				if (near.HasValue && (near.Value - new Vector2(f.pos.x, f.pos.y)).sqrMagnitude > Sq(c.LocalRadius * f.MaxScale + 1e-4f)) continue;
				c.WorldShape(f);
				if (c.depth < minDepth || c.depth > maxDepth) continue;
				found.Add(c);
			}
			return found;
		}

		static float Sq(float x) { return x * x; }

		// Unity sorts the overlap results by increasing z
		static Collider2D[] ByDepth(IEnumerable<Collider2D> found) { return found.OrderBy(c => c.depth).ToArray(); }

		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers,
			float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) {
			return ByDepth(Candidates(layerMask, minDepth, maxDepth, point).Where(c => c.shape.Contains(point)));
		}

		public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results, int layerMask = DefaultRaycastLayers,
			float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) {
			Collider2D[] found = OverlapPointAll(point, layerMask, minDepth, maxDepth);
			int n = Math.Min(found.Length, results.Length);
			Array.Copy(found, results, n);
			return n;
		}

		public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers,
			float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) {
			var box = new Shape2D();
			var frame = new WorldFrame { pos = point, rot = Quaternion.Euler(0f, 0f, angle), scale = Vector3.one };
			float hx = size.x * 0.5f, hy = size.y * 0.5f;
			box.Begin(ShapeKind.Polygon, 4);
			box.points[0] = frame.Point(new Vector2(-hx, -hy));
			box.points[1] = frame.Point(new Vector2(hx, -hy));
			box.points[2] = frame.Point(new Vector2(hx, hy));
			box.points[3] = frame.Point(new Vector2(-hx, hy));
			box.Bound();
			return ByDepth(Candidates(layerMask, minDepth, maxDepth).Where(c => {
				Shape2D s = c.shape;
				return s.minX <= box.maxX && s.maxX >= box.minX && s.minY <= box.maxY && s.maxY >= box.minY && Shape2D.Distance(box, s) <= 1e-6f;
			}));
		}

		// the hits sorted by distance
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
			float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) {
			Vector2 d = direction.normalized;
			if (d == Vector2.zero || distance < 0f) return new RaycastHit2D[0];
			var hits = new List<RaycastHit2D>();
			foreach (Collider2D c in Candidates(layerMask, minDepth, maxDepth)) {
				if (!c.shape.Raycast(origin, d, distance, queriesStartInColliders, out float t, out Vector2 normal)) continue;
				hits.Add(new RaycastHit2D(c, origin + d * t, normal, t, float.IsPositiveInfinity(distance) ? 0f : (distance > 0f ? t / distance : 0f)));
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		// ---- the fixed step ----
		static HashSet<long> touching = new HashSet<long>(), nextTouching = new HashSet<long>();
		static readonly List<Collider2D> live = new List<Collider2D>();
		static readonly List<(Collider2D a, Collider2D b, bool trigger)> began = new List<(Collider2D, Collider2D, bool)>();

		internal static void Step(float dt) {
			Rigidbody2D.all.RemoveAll(rb => rb.destroyed);
			Collider2D.all.RemoveAll(c => c.destroyed);
			bool anyBody = false;
			foreach (Rigidbody2D rb in Rigidbody2D.all) {
				if (!rb.Simulating) { rb.ClearForces(); continue; }
				rb.Integrate(dt);
				anyBody |= rb.bodyType != RigidbodyType2D.Static;
			}
			if (anyBody) FindContacts();
			else touching.Clear();
		}

		static bool Awake(Rigidbody2D rb) { return rb != null && rb.IsAwake(); }
		static bool Dynamic(Rigidbody2D rb) { return rb != null && rb.bodyType == RigidbodyType2D.Dynamic; }

		// a sweep over the colliders sorted by left edge; a pair counts if one side sits on a moving
		// (non-static) body, the two are not on the same body, and for a collision one body is dynamic;
		// pairs whose bodies both sleep keep their state, as in Box2D
		static void FindContacts() {
			live.Clear();
			float x0 = float.PositiveInfinity, y0 = float.PositiveInfinity, x1 = float.NegativeInfinity, y1 = float.NegativeInfinity;
			foreach (Collider2D c in Collider2D.all) {
				if (!c.Live) continue;
				Rigidbody2D rb = c.attachedRigidbody;
				c.stepBody = rb != null && rb.Moves ? rb : null;
				live.Add(c);
				if (c.stepBody == null) continue;
				Shape2D s = c.WorldShape();
				x0 = Math.Min(x0, s.minX - c.Skin); y0 = Math.Min(y0, s.minY - c.Skin);
				x1 = Math.Max(x1, s.maxX + c.Skin); y1 = Math.Max(y1, s.maxY + c.Skin);
			}
			// colliders without a body matter only where the bodies' colliders reach
			int n = 0;
			for (int i = 0; i < live.Count; i++) {
				Collider2D c = live[i];
				if (c.stepBody == null) {
					WorldFrame f = WorldFrame.Of(c.transform);
					float r = c.LocalRadius * f.MaxScale + c.Skin;
					if (f.pos.x + r < x0 || f.pos.x - r > x1 || f.pos.y + r < y0 || f.pos.y - r > y1) continue;
					c.WorldShape(f);
				}
				live[n++] = c;
			}
			live.RemoveRange(n, live.Count - n);
			live.Sort((x, y) => (x.shape.minX - x.Skin).CompareTo(y.shape.minX - y.Skin));
			nextTouching.Clear();
			began.Clear();
			for (int i = 0; i < live.Count; i++) {
				Collider2D a = live[i];
				Shape2D sa = a.shape;
				float reach = sa.maxX + a.Skin;
				for (int j = i + 1; j < live.Count; j++) {
					Collider2D b = live[j];
					Shape2D sb = b.shape;
					if (sb.minX - b.Skin > reach) break;
					Rigidbody2D ra = a.stepBody, rb = b.stepBody;
					if (ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !Dynamic(ra) && !Dynamic(rb)) continue;
					float skin = a.Skin + b.Skin;
					if (sa.minY > sb.maxY + skin || sb.minY > sa.maxY + skin) continue;
					int ia = a.GetInstanceID(), ib = b.GetInstanceID();
					long key = ia < ib ? ((long)ia << 32) | (uint)ib : ((long)ib << 32) | (uint)ia;
					bool now = Awake(ra) || Awake(rb) ? Shape2D.Distance(sa, sb) < skin : touching.Contains(key);
					if (!now) continue;
					nextTouching.Add(key);
					if (!touching.Contains(key)) began.Add((a, b, trigger));
				}
			}
			var swap = touching; touching = nextTouching; nextTouching = swap;
			// Only the Enter messages are sent. Unity also sends Stay messages while a pair keeps
			// touching and Exit messages once it parts, but this stub never does.
			foreach (var pair in began.ToArray()) {
				if (pair.trigger) {
					Send(pair.a, "OnTriggerEnter2D", pair.b);
					Send(pair.b, "OnTriggerEnter2D", pair.a);
				}
				else {
					Send(pair.a, "OnCollisionEnter2D", new Collision2D(pair.a, pair.b));
					Send(pair.b, "OnCollisionEnter2D", new Collision2D(pair.b, pair.a));
				}
			}
		}

		// to the collider's GameObject, and to its rigidbody's GameObject if that is another one
		static void Send(Collider2D self, string message, object arg) {
			if (!self) return;
			GameObject go = self.gameObject;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D rb = self.attachedRigidbody;
			if (rb && rb.gameObject != go) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}

	public struct RaycastHit2D {
		Collider2D collider_;

		internal RaycastHit2D(Collider2D collider, Vector2 point, Vector2 normal, float distance, float fraction) {
			collider_ = collider;
			this.point = point;
			this.normal = normal;
			this.distance = distance;
			this.fraction = fraction;
		}

		public Collider2D collider { get { return collider_; } }
		public Vector2 point { get; set; }
		public Vector2 normal { get; set; }
		public float distance { get; set; }
		public float fraction { get; set; }
	}

	// what OnCollisionEnter2D receives: the other side's collider and body, and its velocity relative
	// to the receiver's
	public class Collision2D {
		internal Collision2D(Collider2D self, Collider2D other) {
			otherCollider = self;
			collider = other;
			otherRigidbody = self.attachedRigidbody;
			rigidbody = other.attachedRigidbody;
			Vector2 mine = otherRigidbody ? otherRigidbody.velocity : Vector2.zero;
			Vector2 theirs = rigidbody ? rigidbody.velocity : Vector2.zero;
			relativeVelocity = theirs - mine;
		}

		public Collider2D collider { get; }
		public Collider2D otherCollider { get; }
		public Rigidbody2D rigidbody { get; }
		public Rigidbody2D otherRigidbody { get; }
		public Vector2 relativeVelocity { get; }
	}
}
