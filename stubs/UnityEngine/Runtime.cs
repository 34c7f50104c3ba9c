// Stand-in for the Unity player loop (the Unity engine is not rebuilt): the scene's root objects,
// the lifecycle calls in Unity's order (Awake/OnEnable on activation, Start before the first Update,
// FixedUpdate in fixed 0.02 s steps, Update, coroutines, Invoke, animators, LateUpdate, end of frame,
// Destroy), scene loads. A host (the stand-in player or a test) drives it with Runtime.Frame(dt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Drives the scene from static state. roots lists the top objects, invokes and pendingDestroy
	/// hold calls and destructions that fall due at a Time.time (with 1e-5 slack), and methods
	/// caches reflected lookups by type, name and argument count, misses included. Frame runs Start
	/// first, then fixed steps drained from an accumulator, then Update, coroutines, Invoke,
	/// IFrameTick components and LateUpdate (these share one component list taken before Update),
	/// then end-of-frame coroutines, destroys and last any requested scene load. Reflected
	/// callbacks go through Call and engine hooks through Guard; both record the exception in
	/// Exceptions and log it, so the loop keeps running. A scene load destroys the roots not kept
	/// on load and activates each root only after SceneBuilder returns.
	/// </summary>
	internal interface IFrameTick { void Tick(float dt); }

	public static class Runtime {
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingScene;
		static bool sendAppFocus, building;
		static float fixedAccumulator;

		/// <summary>Builds the named scene; the host sets it to the game's start.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Exceptions thrown by the game's callbacks (logged as Unity does, and kept here for hosts).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		class Invocation { public MonoBehaviour target; public string method; public float due, repeat; }

		// ---- host API ----
		public static void Reset() {
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			roots.Clear(); invokes.Clear(); pendingDestroy.Clear(); Exceptions.Clear();
			pendingScene = null; fixedAccumulator = 0f;
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Application.Reset();
		}

		public static void LoadScene(string name) {
			pendingScene = name;
			ProcessSceneLoad();
		}

		public static void Frame(float dt) {
			Time.BeginFrame(dt);
			RunStarts();
			if (sendAppFocus) {
				sendAppFocus = false;
				foreach (MonoBehaviour mb in Behaviours()) {
					CallIfDefined(mb, "OnApplicationFocus", true);
					CallIfDefined(mb, "OnApplicationPause", false);
				}
			}
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f) {
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.BeginFixedStep();
				RunStarts();
				List<Component> inStep = ActiveComponents();
				CallAll("FixedUpdate", inStep);
				Physics2D.Step(Time.fixedDeltaTime);
				ResumeCoroutines(Coroutine.Phase.Fixed, inStep);
				Time.EndFixedStep();
			}
			Input.ProcessEvents();
			List<Component> live = ActiveComponents();
			CallAll("Update", live);
			ResumeCoroutines(Coroutine.Phase.Update, live);
			RunInvokes();
			foreach (Component c in live)
				if (c is IFrameTick tick && !c.destroyed && (c is Behaviour b ? b.isActiveAndEnabled : c.gameObject.activeInHierarchy)) Guard(() => tick.Tick(Time.deltaTime));
			CallAll("LateUpdate", live);
			ResumeCoroutines(Coroutine.Phase.EndOfFrame, ActiveComponents());
			RunDestroys();
			Input.EndFrame();
			ProcessSceneLoad();
		}

		public static IEnumerable<GameObject> Roots() { return roots.ToArray(); }

		// ---- scene ----
		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); go.inScene = true; }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static int RootIndex(GameObject go) { return roots.IndexOf(go); }
		// the scene's active objects, parents first (inactive branches, like the prefabs' holder, are skipped)
		internal static List<GameObject> ActiveGameObjects() {
			var result = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) AddActive(root.transform, result);
			return result;
		}
		static void AddActive(Transform t, List<GameObject> result) {
			if (!t.gameObject.activeSelf_ || t.gameObject.destroyed) return;
			result.Add(t.gameObject);
			for (int i = 0; i < t.children.Count; i++) AddActive(t.children[i], result);
		}
		internal static void RequestScene(string name) { pendingScene = name; }
		static void ProcessSceneLoad() {
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in roots.ToArray()) if (!go.keepOnLoad) DestroyNow(go);
			Time.SceneLoaded();
			if (SceneBuilder == null) throw new InvalidOperationException("no scene builder set");
			// as Unity loads a scene: its objects wake once the whole scene is built
			building = true;
			try { SceneBuilder(name); }
			finally { building = false; }
			foreach (GameObject go in roots.ToArray()) Activate(go);
			sendAppFocus = true;
		}

		// ---- registration and lifecycle ----
		// the components of the scene's active objects, at the time of the call
		static List<Component> ActiveComponents() {
			var result = new List<Component>();
			foreach (GameObject go in ActiveGameObjects()) result.AddRange(go.components);
			return result;
		}

		static IEnumerable<MonoBehaviour> Behaviours() {
			foreach (Component c in ActiveComponents())
				if (c is MonoBehaviour mb && !mb.destroyed && mb.isActiveAndEnabled) yield return mb;
		}

		internal static void Activate(GameObject go) {
			if (building || !go.activeInHierarchy) return;
			foreach (Transform t in go.transform.SelfAndDescendants().ToArray()) {
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components.ToArray()) {
					if (c.destroyed || !t.gameObject.activeInHierarchy) continue;
					ActivateComponent(c);
				}
			}
		}

		internal static void ActivateComponent(Component c) {
			if (building) return;
			if (c is MonoBehaviour mb) {
				if (!mb.awoken) {
					mb.awoken = true;
					CallIfDefined(mb, "Awake");
				}
				if (!mb.destroyed && mb.enabled && !mb.onEnableCalled && mb.gameObject.activeInHierarchy) {
					mb.onEnableCalled = true;
					CallIfDefined(mb, "OnEnable");
				}
			}
			else if (c is Behaviour b && b.enabled) Guard(() => b.EngineEnable());
		}

		internal static void Deactivate(GameObject go) {
			foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
				foreach (Component c in t.gameObject.components.ToArray())
					DeactivateComponent(c);
		}

		static void DeactivateComponent(Component c) {
			if (c is MonoBehaviour mb) {
				mb.StopAllCoroutines();
				if (mb.onEnableCalled) {
					mb.onEnableCalled = false;
					CallIfDefined(mb, "OnDisable");
				}
			}
			else if (c is Behaviour b) Guard(() => b.EngineDisable());
		}

		internal static void EnabledChanged(Behaviour b) {
			if (b.destroyed || !b.gameObject.activeInHierarchy) return;
			if (b is MonoBehaviour mb) {
				if (mb.enabled) ActivateComponent(mb);
				else if (mb.onEnableCalled) {
					mb.onEnableCalled = false;
					CallIfDefined(mb, "OnDisable");
				}
			}
			else if (b.enabled) Guard(() => b.EngineEnable());
			else Guard(() => b.EngineDisable());
		}

		static void RunStarts() {
			foreach (MonoBehaviour mb in Behaviours().ToArray()) {
				if (mb.started || !mb.awoken || mb.destroyed || !mb.isActiveAndEnabled) continue;
				mb.started = true;
				MethodInfo m = FindMethod(mb.GetType(), "Start", 0);
				if (m == null) continue;
				object result = Call(mb, m, null);
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
		}

		static void CallAll(string method, List<Component> live) {
			foreach (Component c in live) {
				if (!(c is MonoBehaviour mb) || !mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
				MethodInfo m = FindMethod(mb.GetType(), method, 0);
				if (m != null) Call(mb, m, null);
			}
		}

		// ---- reflection ----
		internal static MethodInfo FindMethod(Type type, string name, int args) {
			var key = (type, name + "/" + args);
			if (methods.TryGetValue(key, out var cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethod);
			return methods[key] = found;
		}

		internal static MethodInfo FindMessage(Type type, string name, object value) {
			MethodInfo one = FindMethod(type, name, 1);
			if (one != null && (value == null ? !one.GetParameters()[0].ParameterType.IsValueType : one.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				return one;
			return FindMethod(type, name, 0) ?? one;
		}

		static void CallIfDefined(MonoBehaviour mb, string name, params object[] args) {
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m != null) Call(mb, m, args.Length == 0 ? null : args);
		}

		internal static object Call(object target, MethodInfo m, object[] args) {
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		internal static void Guard(Action a) {
			try { a(); }
			catch (Exception e) { Report(e); }
		}

		internal static void Report(Exception e) {
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) {
			invokes.Add(new Invocation { target = mb, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method) {
			invokes.RemoveAll(i => i.target == mb && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method) {
			return invokes.Any(i => i.target == mb && (method == null || i.method == method));
		}
		static void RunInvokes() {
			foreach (Invocation inv in invokes.ToArray()) {
				if (!invokes.Contains(inv) || inv.due > Time.time + 1e-5f) continue;
				if (inv.target.destroyed) { invokes.Remove(inv); continue; }
				if (inv.repeat > 0f) inv.due += inv.repeat;
				else invokes.Remove(inv);
				MethodInfo m = FindMethod(inv.target.GetType(), inv.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
				else Call(inv.target, m, null);
			}
		}

		// ---- coroutines ----
		static void ResumeCoroutines(Coroutine.Phase phase, List<Component> live) {
			foreach (Component c in live) {
				if (!(c is MonoBehaviour mb) || mb.destroyed || mb.coroutines.Count == 0) continue;
				foreach (Coroutine co in mb.coroutines.ToArray())
					if (!co.done && co.Ready(phase)) co.Step(null);
			}
		}

		// ---- Destroy ----
		internal static void ScheduleDestroy(Object obj, float delay) {
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}
		static void RunDestroys() {
			foreach (var pair in pendingDestroy.ToArray()) {
				if (pair.Value > Time.time + 1e-5f) continue;
				pendingDestroy.Remove(pair);
				if (pair.Key) DestroyNow(pair.Key);
			}
		}

		internal static void DestroyNow(Object obj) {
			if (obj is GameObject go) {
				if (go.activeInHierarchy) Deactivate(go);
				go.transform.DetachForDestroy();
				foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
					foreach (Component c in t.gameObject.components.ToArray()) Finish(c);
				foreach (Transform t in go.transform.SelfAndDescendants().ToArray()) t.gameObject.destroyed = true;
			}
			else if (obj is Transform) { DestroyNow(((Transform)obj).gameObject); }
			else if (obj is Component c) {
				if (c.gameObject.activeInHierarchy) DeactivateComponent(c);
				Finish(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Finish(Component c) {
			if (c.destroyed) return;
			if (c is MonoBehaviour mb) {
				mb.StopAllCoroutines();
				invokes.RemoveAll(i => i.target == mb);
				if (mb.awoken) CallIfDefined(mb, "OnDestroy");
			}
			c.destroyed = true;
		}
	}
}
