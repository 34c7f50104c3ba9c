// Stand-in for Unity's coroutines and yield instructions (the Unity engine is not rebuilt):
// null, WaitForSeconds(Realtime), WaitForEndOfFrame, WaitForFixedUpdate, WaitUntil/WaitWhile,
// nested IEnumerators and coroutines, async operations; resumed by the stand-in's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator {
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction {
		readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction {
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction {
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction {
		/// <summary>
		/// Nothing in this base class sets isDone, so it reads false unless a derived class sets
		/// it; in Unity the engine sets it when the operation finishes.
		/// </summary>
		public virtual bool isDone { get; protected set; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal enum Phase { Fixed, Update, EndOfFrame }

		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal string methodName;
		internal bool done;
		object waitingFor;
		int yieldFrame;
		float resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop() {
			done = true;
			owner.coroutines.Remove(this);
		}

		internal bool Ready(Phase phase) {
			object w = waitingFor;
			if (Time.frameCount <= yieldFrame && !(w is WaitForFixedUpdate) && !(w is WaitForEndOfFrame)) return false;
			if (w is WaitForFixedUpdate) return phase == Phase.Fixed;
			if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (phase != Phase.Update) return false;
			if (w is WaitForSeconds) return Time.time >= resumeTime - 1e-5f;
			if (w is Coroutine c) return c.done;
			if (w is CustomYieldInstruction custom) return !custom.keepWaiting;
			if (w is AsyncOperation op) return op.isDone;
			return true;
		}

		internal void Step(object unused) {
			while (!done) {
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Runtime.Report(e); Stop(); return; }
				if (!more) {
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
				waitingFor = y;
				yieldFrame = Time.frameCount;
				if (y is WaitForSeconds wait) resumeTime = Time.time + wait.seconds;
				return;
			}
		}
	}
}
