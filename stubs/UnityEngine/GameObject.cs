// Stand-in for UnityEngine.GameObject (the Unity engine is not rebuilt): components, activation with
// Awake/OnEnable/OnDisable as Unity orders them, tags, Find, SendMessage by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		internal bool keepOnLoad;
		internal bool inScene;
		Transform transform_;

		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag that is not defined is
		/// assigned.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get { return transform_; } }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true) {
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool attach) {
			this.name = name;
			transform_ = new Transform();
			AttachComponent(transform_);
			if (attach) AttachToScene();
		}
		internal Transform ReplaceTransform(Type type) {
			components.Remove(transform_);
			transform_ = (Transform)Activator.CreateInstance(type, true);
			components.Insert(0, transform_);
			transform_.gameObject_ = this;
			return transform_;
		}
		RectTransform UpgradeTransform() {
			Transform old = transform_;
			var rt = (RectTransform)ReplaceTransform(typeof(RectTransform));
			rt.CopyLocalFrom(old);
			rt.parent_ = old.parent_;
			if (old.parent_ != null) old.parent_.children[old.parent_.children.IndexOf(old)] = rt;
			foreach (Transform child in old.children) { child.parent_ = rt; rt.children.Add(child); }
			return rt;
		}
		internal void AttachToScene() {
			if (transform.parent == null) Runtime.AddRoot(this);
		}
		internal void AttachComponent(Component c) {
			c.gameObject_ = this;
			components.Add(c);
		}

		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelf_ || t.gameObject.destroyed) return false;
				return transform.root.gameObject.inScene;
			}
		}
		public void SetActive(bool value) {
			if (activeSelf_ == value) return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			if (was && !activeInHierarchy) Runtime.Deactivate(this);
			else if (!was && activeInHierarchy) Runtime.Activate(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		// ---- components ----
		public Component AddComponent(Type type) {
			if (type == typeof(RectTransform) && !(transform_ is RectTransform)) return UpgradeTransform();
			var added = new List<Component>();
			Component c = Attach(type, added);
			if (activeInHierarchy) foreach (Component a in added) Runtime.ActivateComponent(a);
			return c;
		}
		// the component, then what its [RequireComponent] asks for and the object lacks
		Component Attach(Type type, List<Component> added) {
			var c = Create(type);
			AttachComponent(c);
			added.Add(c);
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) Attach(req.m_Type0, added);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// as Unity does, a component without a parameterless constructor is made without running one
		internal static Component Create(Type type) {
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			if (type.GetConstructor(any, null, Type.EmptyTypes, null) != null) return (Component)Activator.CreateInstance(type, true);
			object c = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			Type baseType = type.BaseType;
			while (baseType.GetConstructor(any, null, Type.EmptyTypes, null) == null) baseType = baseType.BaseType;
			baseType.GetConstructor(any, null, Type.EmptyTypes, null).Invoke(c, null);	// the engine's own fields
			return (Component)c;
		}

		internal IEnumerable<Component> Live() { return components.Where(c => !c.destroyed); }

		public Component GetComponent(Type type) { return Live().FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return Live().OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			var result = new List<T>();
			Collect(this, includeInactive, result);
			return result.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> result) {
			if (!includeInactive && !go.activeInHierarchy) return;
			result.AddRange(go.Live().OfType<T>());
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, result);
		}
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				if (!t.gameObject.activeInHierarchy) continue;
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		// ---- messages ----
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in Live().ToArray()) {
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = Runtime.FindMessage(c.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				Runtime.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- find ----
		public static GameObject Find(string name) {
			string[] parts = name.Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject go in Runtime.ActiveGameObjects()) {
				if (MatchesPath(go, parts, rooted)) return go;
			}
			return null;
		}
		static bool MatchesPath(GameObject go, string[] parts, bool rooted) {
			Transform t = go.transform;
			for (int i = parts.Length - 1; i >= 0; i--) {
				if (parts[i] == "" && i == 0) return t == null;
				if (t == null || t.name != parts[i]) return false;
				t = t.parent;
			}
			return !rooted || t == null;
		}
		/// <summary>
		/// A tag that is not defined gives null here, and an empty array from
		/// FindGameObjectsWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Runtime.ActiveGameObjects().Where(g => g.tag == tag).ToArray();
		}
	}
}
