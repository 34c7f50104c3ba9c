// Stand-in for Unity's Animator (the Unity engine is not rebuilt): it plays the clip data that the
// game's start gives its controller (states with a clip length, events and the state that follows),
// takes triggers and Play, and sends each clip event to its GameObject as a message at its time, as
// Unity does for animation events. Nothing is animated on screen.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationEvent {
		public float time;
		public string functionName;
		public string stringParameter;
		public int intParameter;
	}

	public class AnimationClip : Object {
		public float length = 1f;
		public bool loop;
		public List<AnimationEvent> events = new List<AnimationEvent>();
	}

	public class RuntimeAnimatorController : Object {
		public class State { public string name; public AnimationClip clip; public string next; }
		public List<State> states = new List<State>();
		public Dictionary<string, string> triggers = new Dictionary<string, string>();

		/// <summary>Start's builder: a state playing a clip of that length, then going on to next (null: stays).</summary>
		public RuntimeAnimatorController AddState(string name, float length, string next = null, bool loop = false, params AnimationEvent[] events) {
			states.Add(new State { name = name, next = next, clip = new AnimationClip { name = name, length = length, loop = loop, events = new List<AnimationEvent>(events) } });
			return this;
		}
		/// <summary>Start's builder: a trigger that moves any state to the named state.</summary>
		public RuntimeAnimatorController AddTrigger(string trigger, string state) { triggers[trigger] = state; return this; }
		internal State Find(string name) { return states.Find(s => s.name == name); }
	}

	public struct AnimatorStateInfo {
		internal string name;
		public float normalizedTime;
		public float length;
		public bool IsName(string n) { return name == n; }
	}

	public class Animator : Behaviour, IFrameTick {
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		[NonSerialized] RuntimeAnimatorController.State current;
		[NonSerialized] float stateTime;
		[NonSerialized] readonly HashSet<string> setTriggers = new HashSet<string>();

		internal override void EngineEnable() {
			setTriggers.Clear();
			if (runtimeAnimatorController != null && runtimeAnimatorController.states.Count > 0) Enter(runtimeAnimatorController.states[0], 0f);
		}

		public void SetTrigger(string name) {
			string target;
			if (runtimeAnimatorController != null && runtimeAnimatorController.triggers.TryGetValue(name, out target) && isActiveAndEnabled) {
				var s = runtimeAnimatorController.Find(target);
				if (s != null) { Enter(s, 0f); return; }
			}
			setTriggers.Add(name);
		}
		public void ResetTrigger(string name) { setTriggers.Remove(name); }

		public void StopPlayback() { }
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) {
			var s = runtimeAnimatorController?.Find(stateName);
			if (s == null) { Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName); return; }
			Enter(s, normalizedTime * s.clip.length);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) {
			if (current == null) return new AnimatorStateInfo();
			float len = current.clip.length;
			return new AnimatorStateInfo { name = current.name, length = len, normalizedTime = len > 0f ? stateTime / len : 1f };
		}

		void Enter(RuntimeAnimatorController.State s, float time) {
			current = s;
			stateTime = time;
			Fire(time - 1e-6f, time);
		}

		void IFrameTick.Tick(float dt) {
			if (current == null) return;
			var s = current;
			float before = stateTime;
			stateTime += dt * speed;
			Fire(before, stateTime);
			if (current != s || stateTime < s.clip.length) return;
			if (s.clip.loop) { stateTime -= s.clip.length; Fire(-1e-6f, stateTime); }
			else if (s.next != null) {
				var next = runtimeAnimatorController.Find(s.next);
				if (next != null) Enter(next, 0f);
			}
		}

		// events in (from, to] of the current clip
		void Fire(float from, float to) {
			var s = current;
			foreach (AnimationEvent e in s.clip.events.ToArray()) {
				if (e.time <= from || e.time > to) continue;
				object arg = e.stringParameter ?? (object)e.intParameter;
				gameObject.SendMessage(e.functionName, arg, SendMessageOptions.RequireReceiver);
				if (current != s || !this) return;
			}
		}
	}
}
