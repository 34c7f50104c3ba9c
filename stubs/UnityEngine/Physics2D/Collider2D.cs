// Stand-in for Unity's Physics2D (the Unity engine is not rebuilt): the 2D colliders. Collider2D
// (isTrigger, offset, attachedRigidbody) and BoxCollider2D, CircleCollider2D,
// EdgeCollider2D, PolygonCollider2D with Unity's default sizes; each builds its world shape from its
// transform (position, z-rotation, lossyScale) and offset. Every collider made is listed for Physics2D.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Each collider adds itself to a shared list when made. On request it rebuilds one reused
	/// world shape from its transform's frame and offset, stores the frame's z as depth and bounds
	/// the shape. LocalRadius gives the unscaled reach that Physics2D uses to skip colliders
	/// cheaply.
	/// </summary>
	public abstract class Collider2D : Behaviour {
		internal static readonly List<Collider2D> all = new List<Collider2D>();
		// Unity's Physics2D.defaultContactOffset: shapes closer than the sum of their offsets touch
		internal const float ContactOffset = 0.01f;

		public bool isTrigger;
		public Vector2 offset;
		[NonSerialized] internal readonly Shape2D shape = new Shape2D();
		[NonSerialized] internal Rigidbody2D stepBody;
		[NonSerialized] internal float depth;

		protected Collider2D() { all.Add(this); }

		public Rigidbody2D attachedRigidbody {
			get {
				if (gameObject_ == null) return null;
				for (Transform t = transform; t != null; t = t.parent)
					foreach (Component c in t.gameObject.components)
						if (c is Rigidbody2D rb && !rb.destroyed) return rb;
				return null;
			}
		}

		internal bool Live { get { return !destroyed && gameObject_ != null && enabled_ && gameObject_.activeInHierarchy; } }
		internal virtual float Skin { get { return ContactOffset; } }

		internal Shape2D WorldShape() { return WorldShape(WorldFrame.Of(transform)); }
		internal Shape2D WorldShape(WorldFrame f) {
			depth = f.pos.z;
			Build(shape, f);
			shape.Bound();
			return shape;
		}
		internal abstract void Build(Shape2D s, WorldFrame f);
		// how far the shape reaches from the transform's position, before scaling
		internal abstract float LocalRadius { get; }
		internal static float Reach(Vector2 offset, Vector2[] points) {
			float r = 0f;
			foreach (Vector2 p in points) r = Math.Max(r, (offset + p).magnitude);
			return r;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;

		internal override float LocalRadius { get { return offset.magnitude + size.magnitude * 0.5f; } }
		internal override void Build(Shape2D s, WorldFrame f) {
			float hx = size.x * 0.5f, hy = size.y * 0.5f;
			s.Begin(ShapeKind.Polygon, 4);
			s.points[0] = f.Point(offset + new Vector2(-hx, -hy));
			s.points[1] = f.Point(offset + new Vector2(hx, -hy));
			s.points[2] = f.Point(offset + new Vector2(hx, hy));
			s.points[3] = f.Point(offset + new Vector2(-hx, hy));
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override float Skin { get { return 0f; } }
		internal override float LocalRadius { get { return offset.magnitude + radius; } }
		internal override void Build(Shape2D s, WorldFrame f) {
			s.Begin(ShapeKind.Circle, 0);
			s.center = f.Point(offset);
			s.radius = radius * f.MaxScale;
		}
	}

	public class EdgeCollider2D : Collider2D {
		Vector2[] points_ = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

		internal override float LocalRadius { get { return Reach(offset, points_); } }
		internal override void Build(Shape2D s, WorldFrame f) {
			s.Begin(ShapeKind.Chain, points_.Length);
			for (int i = 0; i < points_.Length; i++) s.points[i] = f.Point(offset + points_[i]);
		}
	}

	public class PolygonCollider2D : Collider2D {
		Vector2[] points_ = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

		internal override float LocalRadius { get { return Reach(offset, points_); } }
		internal override void Build(Shape2D s, WorldFrame f) {
			s.Begin(ShapeKind.Polygon, points_.Length);
			for (int i = 0; i < points_.Length; i++) s.points[i] = f.Point(offset + points_[i]);
		}
	}
}
