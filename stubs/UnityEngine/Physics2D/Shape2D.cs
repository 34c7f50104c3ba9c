// Stand-in for Unity's Physics2D (the Unity engine is not rebuilt): the geometry under the 2D
// colliders. A collider's shape in world space is a closed polygon, an open chain of segments or a
// circle, placed by its transform (position, z-rotation, lossyScale) and offset; the queries and the
// contact step test points, shape distances and ray entries on it.
using System;

namespace UnityEngine {
	internal struct WorldFrame {
		public Vector3 pos;
		public Quaternion rot;
		public Vector3 scale;

		// position, rotation and lossyScale as Transform computes them, in one walk up the hierarchy
		public static WorldFrame Of(Transform t) {
			var f = new WorldFrame { pos = t.localPosition, rot = t.localRotation, scale = t.localScale };
			for (Transform p = t.parent_; !ReferenceEquals(p, null); p = p.parent_) {
				Vector3 ps = p.localScale;
				f.pos = p.localPosition + p.localRotation * new Vector3(ps.x * f.pos.x, ps.y * f.pos.y, ps.z * f.pos.z);
				f.rot = p.localRotation * f.rot;
				f.scale = new Vector3(ps.x * f.scale.x, ps.y * f.scale.y, ps.z * f.scale.z);
			}
			return f;
		}
		public Vector2 Point(Vector2 local) {
			Vector3 v = pos + rot * new Vector3(local.x * scale.x, local.y * scale.y, 0f);
			return new Vector2(v.x, v.y);
		}
		public float MaxScale { get { return Math.Max(Math.Abs(scale.x), Math.Abs(scale.y)); } }
	}

	internal enum ShapeKind { Polygon, Chain, Circle }

	internal sealed class Shape2D {
		public ShapeKind kind;
		public Vector2[] points = new Vector2[4];
		public int count;
		public Vector2 center;
		public float radius;
		public float minX, minY, maxX, maxY;

		public void Begin(ShapeKind k, int n) {
			kind = k;
			count = n;
			if (points.Length < n) points = new Vector2[n];
		}

		public void Bound() {
			if (kind == ShapeKind.Circle) {
				minX = center.x - radius; maxX = center.x + radius;
				minY = center.y - radius; maxY = center.y + radius;
				return;
			}
			minX = minY = float.PositiveInfinity;
			maxX = maxY = float.NegativeInfinity;
			for (int i = 0; i < count; i++) {
				Vector2 p = points[i];
				if (p.x < minX) minX = p.x;
				if (p.x > maxX) maxX = p.x;
				if (p.y < minY) minY = p.y;
				if (p.y > maxY) maxY = p.y;
			}
		}

		int SegmentCount { get { return kind == ShapeKind.Polygon ? (count > 2 ? count : count - 1) : count - 1; } }
		void Segment(int i, out Vector2 a, out Vector2 b) { a = points[i]; b = points[(i + 1) % count]; }

		// points on the boundary count as inside, as in Box2D
		public bool Contains(Vector2 p) {
			if (kind == ShapeKind.Circle) return (p - center).sqrMagnitude <= radius * radius;
			if (kind == ShapeKind.Chain || count < 3) return false;
			if (p.x < minX || p.x > maxX || p.y < minY || p.y > maxY) return false;
			bool inside = false;
			for (int i = 0, j = count - 1; i < count; j = i++) {
				Vector2 a = points[i], b = points[j];
				if (PointSegmentDistance(p, a, b) < 1e-5f) return true;
				if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
			}
			return inside;
		}

		// distance from a point to the shape's outline (0 inside a polygon or circle)
		public float DistanceTo(Vector2 p) {
			if (kind == ShapeKind.Circle) return Math.Max(0f, (p - center).magnitude - radius);
			if (kind == ShapeKind.Polygon && Contains(p)) return 0f;
			float best = float.PositiveInfinity;
			for (int i = 0; i < SegmentCount; i++) {
				Segment(i, out Vector2 a, out Vector2 b);
				best = Math.Min(best, PointSegmentDistance(p, a, b));
			}
			return best;
		}

		// gap between two shapes (0 or less when they overlap); chains never touch chains, as in Box2D
		public static float Distance(Shape2D a, Shape2D b) {
			if (a.kind == ShapeKind.Circle && b.kind == ShapeKind.Circle) return (a.center - b.center).magnitude - a.radius - b.radius;
			if (a.kind == ShapeKind.Circle) return b.DistanceTo(a.center) - a.radius;
			if (b.kind == ShapeKind.Circle) return a.DistanceTo(b.center) - b.radius;
			if (a.kind == ShapeKind.Chain && b.kind == ShapeKind.Chain) return float.PositiveInfinity;
			if (a.count == 0 || b.count == 0) return float.PositiveInfinity;
			if (a.kind == ShapeKind.Polygon && a.Contains(b.points[0])) return 0f;
			if (b.kind == ShapeKind.Polygon && b.Contains(a.points[0])) return 0f;
			float best = float.PositiveInfinity;
			for (int i = 0; i < a.SegmentCount; i++) {
				a.Segment(i, out Vector2 p1, out Vector2 p2);
				for (int j = 0; j < b.SegmentCount; j++) {
					b.Segment(j, out Vector2 q1, out Vector2 q2);
					if (SegmentsCross(p1, p2, q1, q2)) return 0f;
					best = Math.Min(best, Math.Min(
						Math.Min(PointSegmentDistance(p1, q1, q2), PointSegmentDistance(p2, q1, q2)),
						Math.Min(PointSegmentDistance(q1, p1, p2), PointSegmentDistance(q2, p1, p2))));
				}
			}
			return best;
		}

		// entry of a ray (unit direction d) into the shape within maxDistance; a ray that starts inside
		// a polygon or circle hits at 0 with the normal against the ray, as Unity's queriesStartInColliders
		public bool Raycast(Vector2 o, Vector2 d, float maxDistance, bool startInside, out float t, out Vector2 normal) {
			t = float.PositiveInfinity;
			normal = Vector2.zero;
			if (Contains(o)) {
				if (!startInside) return false;
				t = 0f; normal = -d;
				return true;
			}
			if (kind == ShapeKind.Circle) {
				Vector2 m = o - center;
				float b = Vector2.Dot(m, d), c = m.sqrMagnitude - radius * radius, disc = b * b - c;
				if (disc < 0f) return false;
				float hit = -b - (float)Math.Sqrt(disc);
				if (hit < 0f || hit > maxDistance) return false;
				t = hit;
				normal = (o + d * hit - center).normalized;
				return true;
			}
			for (int i = 0; i < SegmentCount; i++) {
				Segment(i, out Vector2 a, out Vector2 b);
				Vector2 e = b - a, w = a - o;
				float denom = Cross(d, e);
				if (Math.Abs(denom) < 1e-12f) continue;
				float hit = Cross(w, e) / denom, u = Cross(w, d) / denom;
				if (hit < 0f || hit > maxDistance || u < 0f || u > 1f || hit >= t) continue;
				t = hit;
				normal = new Vector2(-e.y, e.x).normalized;
				if (Vector2.Dot(normal, d) > 0f) normal = -normal;
			}
			return !float.IsPositiveInfinity(t);
		}

		// area and polar second moment of area about the world point pivot (for a body's inertia)
		public void MassProperties(Vector2 pivot, out float area, out float polar) {
			area = polar = 0f;
			if (kind == ShapeKind.Circle) {
				area = Mathf.PI * radius * radius;
				polar = area * (radius * radius * 0.5f + (center - pivot).sqrMagnitude);
				return;
			}
			if (kind != ShapeKind.Polygon || count < 3) return;
			for (int i = 0; i < count; i++) {
				Vector2 p = points[i] - pivot, q = points[(i + 1) % count] - pivot;
				float c = Cross(p, q);
				area += c * 0.5f;
				polar += c * (Vector2.Dot(p, p) + Vector2.Dot(p, q) + Vector2.Dot(q, q)) / 12f;
			}
			area = Math.Abs(area);
			polar = Math.Abs(polar);
		}

		static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }

		static float PointSegmentDistance(Vector2 p, Vector2 a, Vector2 b) {
			Vector2 ab = b - a;
			float len = ab.sqrMagnitude;
			float s = len > 0f ? Mathf.Clamp01(Vector2.Dot(p - a, ab) / len) : 0f;
			return (p - (a + ab * s)).magnitude;
		}

		// proper crossing; touching ends are found by the distance of the end points
		static bool SegmentsCross(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2) {
			float d1 = Cross(q2 - q1, p1 - q1), d2 = Cross(q2 - q1, p2 - q1);
			float d3 = Cross(p2 - p1, q1 - p1), d4 = Cross(p2 - p1, q2 - p1);
			return ((d1 > 0f && d2 < 0f) || (d1 < 0f && d2 > 0f)) && ((d3 > 0f && d4 < 0f) || (d3 < 0f && d4 > 0f));
		}
	}
}
