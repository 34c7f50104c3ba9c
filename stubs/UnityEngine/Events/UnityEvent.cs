// Stand-in for Unity's events (UnityEngine.Events; the Unity engine is not rebuilt): UnityAction delegates
// and UnityEvents holding their runtime listeners in a list, so that Instantiate's clone copies them and
// re-points the ones whose target lies inside the clone. Invoke calls every listener in the order added,
// over a snapshot (a listener may add or remove listeners while the event runs).
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase {
		public abstract void RemoveAllListeners();
	}

	public class UnityEvent : UnityEventBase {
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.RemoveAll(l => l.Equals(call)); }
		public override void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction l in listeners.ToArray()) l(); }
	}

	public class UnityEvent<T0> : UnityEventBase {
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public override void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> l in listeners.ToArray()) l(arg0); }
	}
}
