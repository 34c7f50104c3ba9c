// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (the Unity engine is not rebuilt):
// component lookups, enabled, Invoke/InvokeRepeating and coroutines run by the stand-in's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Components pass tag checks, lookups and messages on to their GameObject. Behaviour's enabled
	/// setter tells the runtime only when the value actually changes. MonoBehaviour hands Invoke
	/// calls to the runtime and keeps each coroutine it starts in a list, running that coroutine's
	/// first step at once.
	/// </summary>
	public class Component : Object {
		internal GameObject gameObject_;

		public GameObject gameObject { get { return gameObject_; } }
		public Transform transform { get { return gameObject_.transform; } }
		public override string name { get { return gameObject_ != null ? gameObject_.name : base.name; } set { if (gameObject_ != null) gameObject_.name = value; else base.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
	}

	public class Behaviour : Component {
		internal bool enabled_ = true;
		public bool enabled {
			get { return enabled_; }
			set {
				if (enabled_ == value) return;
				enabled_ = value;
				Runtime.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled { get { return enabled_ && gameObject.activeInHierarchy; } }
		internal virtual void EngineEnable() { }
		internal virtual void EngineDisable() { }
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started, onEnableCalled;
		[NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		// ---- Invoke ----
		public void Invoke(string methodName, float time) { Runtime.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Runtime.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Runtime.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Runtime.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return Runtime.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return Runtime.IsInvoking(this, methodName); }

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			coroutines.Add(co);
			co.Step(null);
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			var m = Runtime.FindMessage(GetType(), methodName, value);
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			var co = StartCoroutine(routine);
			if (co != null) co.methodName = methodName;
			return co;
		}
		public void StopCoroutine(string methodName) {
			foreach (Coroutine co in coroutines.ToArray()) if (co.methodName == methodName) co.Stop();
		}
		public void StopAllCoroutines() {
			foreach (Coroutine co in coroutines.ToArray()) co.Stop();
		}
	}
}
