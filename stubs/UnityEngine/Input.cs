// Stand-in for UnityEngine.Input, Camera and UnityEngine.EventSystems (the Unity engine is not rebuilt):
// the host's taps become mouse state (as a device simulates the mouse from touches) and pointer events
// delivered up the hierarchy to IPointerDown/Up/Click/Enter/ExitHandler, as a touch does; the camera
// maps screen to world with a plain orthographic rule.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine {
	public enum KeyCode { Mouse0 = 323 }

	public static class Input {
		static bool held, down, up;
		static readonly Queue<Action> events = new Queue<Action>();
		static GameObject pressed;

		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Only button 0 is tracked; any other button always reads false here.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 && held; }

		/// <summary>Host: a finger goes down at a screen point on a target (null: nothing under it) next frame.</summary>
		public static void Press(Vector2 screen, GameObject target) {
			events.Enqueue(() => {
				mousePosition = screen; held = true; down = true;
				pressed = target;
				EventSystem.current?.PointerDown(target, screen);
			});
		}
		/// <summary>Host: the finger lifts next frame.</summary>
		public static void Release() {
			events.Enqueue(() => {
				held = false; up = true;
				EventSystem.current?.PointerUp(pressed, mousePosition);
				pressed = null;
			});
		}
		internal static void ProcessEvents() { if (events.Count > 0) events.Dequeue()(); }
		internal static void EndFrame() { down = up = false; }
		internal static void Reset() { events.Clear(); held = down = up = false; pressed = null; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		static Camera main_;
		public static Camera main {
			get {
				if (!main_ || !main_.gameObject.activeInHierarchy || !main_.CompareTag("MainCamera"))
					main_ = GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
				return main_;
			}
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		/// <summary>
		/// Always orthographic and unrotated here, ignoring fieldOfView and the camera's rotation:
		/// with orthographicSize 5 and a height of 1920, one pixel is 10/1920 world units. Unity
		/// uses the camera's real projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}
}

namespace UnityEngine.EventSystems {
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

	public class BaseEventData { }
	public class PointerEventData : BaseEventData {
		public Vector2 position;
		public GameObject pointerPress, pointerEnter;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public class EventSystem : Behaviour {
		static EventSystem current_;
		public static EventSystem current { get { return current_ ? current_ : null; } set { current_ = value; } }
		public GameObject currentSelectedGameObject { get; private set; }

		internal override void EngineEnable() { current_ = this; }

		// Unity's ExecuteHierarchy: every handler on the first object up the hierarchy that has one
		static void Send<T>(GameObject go, Action<T> call) where T : class {
			for (Transform t = go ? go.transform : null; t != null; t = t.parent) {
				var handlers = new List<T>();
				foreach (Component c in t.gameObject.GetComponents<Component>())
					if (c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled)) handlers.Add(h);
				if (handlers.Count == 0) continue;
				foreach (T h in handlers) Runtime.Guard(() => call(h));
				return;
			}
		}

		internal void PointerDown(GameObject target, Vector2 screen) {
			var data = new PointerEventData(this) { position = screen, pointerEnter = target };
			if (target == null || !target.activeInHierarchy) { currentSelectedGameObject = null; return; }
			Send<IPointerEnterHandler>(target, h => h.OnPointerEnter(data));
			var selectable = target.GetComponentInParent<UI.Selectable>();
			currentSelectedGameObject = selectable != null ? selectable.gameObject : null;
			Send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
		}

		internal void PointerUp(GameObject target, Vector2 screen) {
			if (target == null || !target.activeInHierarchy) return;
			var data = new PointerEventData(this) { position = screen, pointerPress = target, pointerEnter = target };
			Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
			// The click goes to the pressed object whenever it is still active, since a release
			// carries no target of its own; Unity sends the click only when the release lands on
			// the object that took the press.
			if (target && target.activeInHierarchy) Send<IPointerClickHandler>(target, h => h.OnPointerClick(data));
			if (target && target.activeInHierarchy) Send<IPointerExitHandler>(target, h => h.OnPointerExit(data));
		}
	}
}
