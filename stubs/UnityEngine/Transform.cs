// Stand-in for UnityEngine.Transform and RectTransform (the Unity engine is not rebuilt): a real
// hierarchy with local and world position, rotation and scale, sibling order, Find by path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition_;
		Quaternion localRotation_ = Quaternion.identity;
		Vector3 localScale_ = Vector3.one;

		public Vector3 localPosition { get { return localPosition_; } set { localPosition_ = value; } }
		public Quaternion localRotation { get { return localRotation_; } set { localRotation_ = value; } }
		public Vector3 localScale { get { return localScale_; } set { localScale_ = value; } }
		public Vector3 localEulerAngles { get { return localRotation_.eulerAngles; } set { localRotation_ = Quaternion.Euler(value); } }

		public Vector3 position {
			get { return parent_ == null ? localPosition_ : parent_.TransformPoint(localPosition_); }
			set { localPosition_ = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parent_ == null ? localRotation_ : parent_.rotation * localRotation_; }
			set { localRotation_ = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parent_ == null ? localScale_ : Vector3.Scale(parent_.lossyScale, localScale_); } }

		public void SetPositionAndRotation(Vector3 position, Quaternion rotation) { this.position = position; this.rotation = rotation; }

		public Vector3 TransformPoint(Vector3 p) {
			for (Transform t = this; t != null; t = t.parent_)
				p = t.localPosition_ + t.localRotation_ * Vector3.Scale(t.localScale_, p);
			return p;
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			if (parent_ != null) p = parent_.InverseTransformPoint(p);
			p = Quaternion.Inverse(localRotation_) * (p - localPosition_);
			return new Vector3(Div(p.x, localScale_.x), Div(p.y, localScale_.y), Div(p.z, localScale_.z));
		}
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		// ---- hierarchy ----
		public Transform parent { get { return parent_; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.parent_ != null) t = t.parent_; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			if (p == parent_) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			Detach();
			AttachChild(p);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale_ = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool isActive = gameObject.activeInHierarchy;
			if (wasActive && !isActive) Runtime.Deactivate(gameObject);
			else if (!wasActive && isActive) Runtime.Activate(gameObject);
		}
		void Detach() {
			if (parent_ != null) parent_.children.Remove(this);
			else Runtime.RemoveRoot(gameObject);
			parent_ = null;
		}
		internal void AttachChild(Transform p) {
			parent_ = p;
			if (p != null) p.children.Add(this);
			else Runtime.AddRoot(gameObject);
		}
		internal void DetachForDestroy() {
			if (parent_ != null) parent_.children.Remove(this);
			else Runtime.RemoveRoot(gameObject);
		}
		internal void CopyLocalFrom(Transform src) {
			localPosition_ = src.localPosition_; localRotation_ = src.localRotation_; localScale_ = src.localScale_;
			CopyRect(src);
		}
		internal virtual void CopyRect(Transform src) { }

		public int GetSiblingIndex() { return parent_ == null ? Runtime.RootIndex(gameObject) : parent_.children.IndexOf(this); }
		public void SetSiblingIndex(int index) {
			// A root object keeps its place here, unlike Unity, which reorders root GameObjects
			// within the scene.
			if (parent_ == null) return;
			parent_.children.Remove(this);
			parent_.children.Insert(Mathf.Clamp(index, 0, parent_.children.Count), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				Transform found = null;
				foreach (Transform c in t.children) if (c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		internal IEnumerable<Transform> SelfAndDescendants() {
			yield return this;
			foreach (Transform c in children.ToArray())
				foreach (Transform d in c.SelfAndDescendants()) yield return d;
		}

		// Unity's enumerator walks the live child list by index
		public IEnumerator GetEnumerator() {
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100f, 100f);

		public Vector2 anchoredPosition {
			// This is the plain local position here, while Unity measures anchoredPosition from
			// the anchor reference point.
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		/// <summary>
		/// The size is always sizeDelta here, unlike Unity, where stretched anchors add the
		/// parent's size times the anchor spread.
		/// </summary>
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
		internal override void CopyRect(Transform src) {
			var r = src as RectTransform;
			if (r == null) return;
			anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta;
		}
	}
}
