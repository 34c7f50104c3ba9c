// Stand-in for UnityEngine.Object (the Unity engine is not rebuilt): names, Unity's "fake null"
// (a destroyed object == null and is false as a bool), Instantiate as a deep clone of the hierarchy
// with references inside the clone re-pointed at the copies, Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string _name;
		internal bool destroyed;
		static int nextId;
		readonly int id = ++nextId;

		public virtual string name { get { return _name; } set { _name = value; } }
		public int GetInstanceID() { return id; }
		/// <summary>
		/// The type's short name is used here, unlike Unity, which puts the full type name with its
		/// namespace in the parentheses.
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }

		// ---- Instantiate ----
		public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) {
			return Clone(original, parent, instantiateInWorldSpace, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) {
			return Clone(original, parent, false, position, rotation);
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldSpace) where T : Object {
			return (T)Instantiate((Object)original, parent, worldSpace);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
			return (T)Instantiate((Object)original, position, rotation, parent);
		}

		static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot) {
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGO = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGO == null) {
				// Fields are copied shallowly with MemberwiseClone here, so arrays, lists and
				// other reference fields stay shared with the original, unlike Unity, which copies
				// the object's serialized data into the clone.
				Object copy = (Object)original.MemberwiseClone();
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneHierarchy(srcGO, map);
			clone.name = srcGO.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) {
					CopyFields(c, (Component)pair.Value, map);
					if (c is Behaviour b) ((Behaviour)pair.Value).enabled_ = b.enabled_;
				}
			foreach (var pair in map)
				if (pair.Key is Transform st) ((Transform)pair.Value).CopyLocalFrom(st);
			Transform t = clone.transform;
			if (parent != null) {
				if (worldSpace) { t.SetParent(parent, true); }
				else t.SetParent(parent, false);
			}
			if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
			clone.AttachToScene();
			Runtime.Activate(clone);
			return map[original];
		}

		static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map) {
			var go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelf_ = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.ReplaceTransform(src.transform.GetType());
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				var copy = GameObject.Create(c.GetType());
				go.AttachComponent(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) {
				GameObject childClone = CloneHierarchy(child.gameObject, map);
				childClone.transform.AttachChild(go.transform);
			}
			return go;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		internal static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

		static FieldInfo[] SerializedFields(Type type) {
			if (fieldCache.TryGetValue(type, out var cached)) return cached;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					bool engine = IsEngineType(t);
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!engine && typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					list.Add(f);
				}
			}
			return fieldCache[type] = list.ToArray();
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map) {
			foreach (var f in SerializedFields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map, 0, f.GetValue(dst)));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth, object fresh) {
			// A null field stays null in the clone here, whereas Unity's serializer gives a null
			// array, List or serializable-class field a new empty instance.
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			if (v is Delegate d) {
				Delegate result = null;
				foreach (Delegate part in d.GetInvocationList()) {
					Delegate p = part;
					if (part.Target is Object target && map.TryGetValue(target, out var mt))
						p = Delegate.CreateDelegate(part.GetType(), mt, part.Method);
					else if (part.Target != null && part.Target.GetType().IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)) {
						// a lambda: its captured objects inside the clone are re-pointed too
						object closure = Activator.CreateInstance(part.Target.GetType());
						foreach (var f in part.Target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							f.SetValue(closure, f.GetValue(part.Target) is Object o2 && map.TryGetValue(o2, out var m2) ? m2 : f.GetValue(part.Target));
						p = Delegate.CreateDelegate(part.GetType(), closure, part.Method);
					}
					result = Delegate.Combine(result, p);
				}
				return result;
			}
			if (depth > 8) return v;
			if (t.IsValueType) {
				if (!t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(f => !f.FieldType.IsPrimitive && !f.FieldType.IsEnum)) return v;
				object boxed = v;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(boxed, CopyValue(f.GetValue(v), map, depth + 1, null));
				return boxed;
			}
			if (v is Array a) {
				var arr = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map, depth + 1, null), i);
				return arr;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(CopyValue(e, map, depth + 1, null));
				return list;
			}
			if (IsEngineType(t) || (t.IsSerializable && t.Assembly != typeof(object).Assembly && !t.Assembly.GetName().Name.StartsWith("System"))) {
				object copy = Activator.CreateInstance(t, true);
				foreach (var f in SerializedFields(t))
					f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1, null));
				return copy;
			}
			return fresh;	// not serialized by Unity: the clone keeps its own initial value
		}

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (Dead(obj)) return;
			Runtime.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) {
			if (Dead(obj)) return;
			Runtime.DestroyNow(obj);
		}
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Here a child GameObject or a component marks the root of its whole hierarchy to be
			// kept, while Unity only honors root GameObjects and logs a warning for a child.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// ---- Find ----
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type) {
			var result = new List<Object>();
			foreach (GameObject go in Runtime.ActiveGameObjects()) {
				if (type.IsInstanceOfType(go)) result.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) result.Add(c);
			}
			return result.ToArray();
		}
	}
}
