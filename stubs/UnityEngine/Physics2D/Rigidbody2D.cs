// Stand-in for Unity's Physics2D (the Unity engine is not rebuilt): Rigidbody2D. The body's pose is
// its transform (position, z-rotation in degrees); Physics2D.Step integrates it as Box2D does:
// gravity × gravityScale and the accumulated forces / mass, torque / inertia, linear and angular drag
// (v *= 1 / (1 + drag·dt)), constraints, then the transform moves. Kinematic bodies move by their
// velocity only, static ones not at all, and a body on an inactive GameObject stays put. A body at
// rest sleeps after 0.5 s; forces, velocities, a new pose or a moved transform wake it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode2D { Force = 0, Impulse = 1 }
	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
	[Flags]
	public enum RigidbodyConstraints2D {
		None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7
	}

	public class Rigidbody2D : Component {
		internal static readonly List<Rigidbody2D> all = new List<Rigidbody2D>();
		// Unity's Physics2D.linearSleepTolerance, angularSleepTolerance (degrees) and timeToSleep
		const float LinearSleepTolerance = 0.01f, AngularSleepTolerance = 2f, TimeToSleep = 0.5f;

		float mass_ = 1f, drag_, angularDrag_ = 0.05f, gravityScale_ = 1f, inertia_;
		bool inertiaSet;
		RigidbodyType2D bodyType_;
		RigidbodyConstraints2D constraints_;
		[NonSerialized] Vector2 velocity_, force;
		[NonSerialized] float angularVelocity_, torque, sleepTime;
		[NonSerialized] bool asleep, tracked;
		[NonSerialized] Vector3 lastPosition;
		[NonSerialized] Quaternion lastRotation;

		public Rigidbody2D() { all.Add(this); }

		// ---- properties ----
		public Vector2 position {
			get { return transform.position; }
			set { Vector3 p = transform.position; transform.position = new Vector3(value.x, value.y, p.z); WakeUp(); }
		}
		public float rotation {
			get { return transform.eulerAngles.z; }
			set { Vector3 e = transform.eulerAngles; transform.rotation = Quaternion.Euler(e.x, e.y, value); WakeUp(); }
		}
		public Vector2 velocity {
			get { return velocity_; }
			set { if (bodyType_ == RigidbodyType2D.Static) return; velocity_ = value; if (value.sqrMagnitude > 0f) WakeUp(); }
		}
		public float angularVelocity {
			get { return angularVelocity_; }
			set { if (bodyType_ == RigidbodyType2D.Static) return; angularVelocity_ = value; if (value != 0f) WakeUp(); }
		}
		public float mass { get { return mass_; } set { mass_ = Math.Max(value, 0.0001f); } }
		public float drag { get { return drag_; } set { drag_ = Math.Max(value, 0f); } }
		public float angularDrag { get { return angularDrag_; } set { angularDrag_ = Math.Max(value, 0f); } }
		public float gravityScale { get { return gravityScale_; } set { gravityScale_ = value; WakeUp(); } }
		// from the attached colliders' area, scaled to the mass; a body without collider area keeps a unit
		// inertia so that torque still turns it (the game turns tiles whose colliders it has destroyed)
		public float inertia {
			get {
				if (inertiaSet) return inertia_;
				float area = 0f, polar = 0f;
				Vector2 pivot = position;
				foreach (Collider2D c in gameObject.GetComponentsInChildren<Collider2D>()) {
					if (!c.Live || c.attachedRigidbody != this) continue;
					c.WorldShape().MassProperties(pivot, out float a, out float j);
					area += a; polar += j;
				}
				return area > 1e-9f ? mass_ * polar / area : 1f;
			}
			set { inertia_ = Math.Max(value, 0.0001f); inertiaSet = true; }
		}
		public RigidbodyType2D bodyType {
			get { return bodyType_; }
			set {
				bodyType_ = value;
				if (value == RigidbodyType2D.Static) { velocity_ = Vector2.zero; angularVelocity_ = 0f; }
				WakeUp();
			}
		}
		public RigidbodyConstraints2D constraints { get { return constraints_; } set { constraints_ = value; WakeUp(); } }

		// ---- forces ----
		public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force) {
			if (bodyType_ != RigidbodyType2D.Dynamic) return;
			if (mode == ForceMode2D.Impulse) velocity_ += f / mass_;
			else force += f;
			WakeUp();
		}
		public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force) {
			float a = rotation * Mathf.Deg2Rad, c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			AddForce(new Vector2(relativeForce.x * c - relativeForce.y * s, relativeForce.x * s + relativeForce.y * c), mode);
		}
		public void AddTorque(float t, ForceMode2D mode = ForceMode2D.Force) {
			if (bodyType_ != RigidbodyType2D.Dynamic) return;
			if (mode == ForceMode2D.Impulse) angularVelocity_ += t / inertia * Mathf.Rad2Deg;
			else torque += t;
			WakeUp();
		}

		// ---- sleep ----
		public bool IsAwake() { return bodyType_ != RigidbodyType2D.Static && !asleep; }
		public void WakeUp() { asleep = false; sleepTime = 0f; }
		public void Sleep() { asleep = true; velocity_ = Vector2.zero; angularVelocity_ = 0f; }

		// ---- step ----
		internal bool Simulating { get { return !destroyed && gameObject_ != null && gameObject_.activeInHierarchy; } }
		internal bool Moves { get { return bodyType_ != RigidbodyType2D.Static && Simulating; } }

		internal void Integrate(float dt) {
			Transform t = transform;
			Vector3 pos = t.position;
			Quaternion rot = t.rotation;
			if (tracked && (pos.x != lastPosition.x || pos.y != lastPosition.y || rot.x != lastRotation.x || rot.y != lastRotation.y
				|| rot.z != lastRotation.z || rot.w != lastRotation.w)) WakeUp();
			if (bodyType_ != RigidbodyType2D.Static && !asleep) {
				if (bodyType_ == RigidbodyType2D.Dynamic) {
					velocity_ += (Physics2D.gravity * gravityScale_ + force / mass_) * dt;
					if (torque != 0f) angularVelocity_ += torque / inertia * Mathf.Rad2Deg * dt;
					velocity_ *= 1f / (1f + dt * drag_);
					angularVelocity_ *= 1f / (1f + dt * angularDrag_);
				}
				if ((constraints_ & RigidbodyConstraints2D.FreezePositionX) != 0) velocity_.x = 0f;
				if ((constraints_ & RigidbodyConstraints2D.FreezePositionY) != 0) velocity_.y = 0f;
				if ((constraints_ & RigidbodyConstraints2D.FreezeRotation) != 0) angularVelocity_ = 0f;

				Vector2 p = new Vector2(pos.x, pos.y) + velocity_ * dt;
				if (p.x != pos.x || p.y != pos.y) t.position = new Vector3(p.x, p.y, pos.z);
				if (angularVelocity_ != 0f) t.rotation = Quaternion.AngleAxis(angularVelocity_ * dt, Vector3.forward) * rot;

				if (velocity_.sqrMagnitude > LinearSleepTolerance * LinearSleepTolerance || Math.Abs(angularVelocity_) > AngularSleepTolerance)
					sleepTime = 0f;
				else sleepTime += dt;
				if (sleepTime >= TimeToSleep) Sleep();
			}
			ClearForces();
			lastPosition = t.position;
			lastRotation = t.rotation;
			tracked = true;
		}

		internal void ClearForces() {
			force = Vector2.zero;
			torque = 0f;
		}
	}
}
