// Stand-in for Unity's UI (UnityEngine.UI; the Unity engine is not rebuilt): the selectables. A click
// that EventSystems delivers to an active, enabled and interactable Button invokes its onClick; on a
// Toggle it flips isOn. Setting Toggle.isOn from code raises onValueChanged when the
// value changes, as in Unity. Interactable follows the CanvasGroups above, as in Unity.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	/// <summary>
	/// Imitates Unity's Selectable, Button, Toggle and Slider; clicks act only while the selectable
	/// is active and interactable, and CanvasGroups up the hierarchy can block interaction.
	/// </summary>
	public class Selectable : Behaviour {
		[SerializeField] bool m_Interactable = true;
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

		public bool IsActive() { return isActiveAndEnabled; }
		public virtual bool IsInteractable() { return m_Interactable && GroupsAllowInteraction(); }

		bool GroupsAllowInteraction() {
			for (Transform t = transform; t != null; t = t.parent)
				foreach (CanvasGroup g in t.GetComponents<CanvasGroup>()) {
					if (g.enabled && !g.interactable) return false;
					if (g.ignoreParentGroups) return true;
				}
			return true;
		}
	}

	public class Button : Selectable, IPointerClickHandler {
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		void Press() {
			if (!IsActive() || !IsInteractable()) return;
			m_OnClick.Invoke();
		}
		/// <summary>
		/// The click's mouse button is ignored here, whereas Unity's Button reacts only to the left
		/// button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData) { Press(); }
	}

	[RequireComponent(typeof(RectTransform))]
	public class Toggle : Selectable, IPointerClickHandler {
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public bool isOn { get { return m_IsOn; } set { Set(value, true); } }

		void Set(bool value, bool sendCallback) {
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (sendCallback) onValueChanged.Invoke(m_IsOn);
		}
		void InternalToggle() {
			if (!IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}
		public virtual void OnPointerClick(PointerEventData eventData) { InternalToggle(); }
	}

	[RequireComponent(typeof(RectTransform))]
	public class Slider : Selectable {
		[SerializeField] float m_MinValue = 0f;
		[SerializeField] float m_MaxValue = 1f;
		[SerializeField] bool m_WholeNumbers;
		[SerializeField] protected float m_Value;

		public float minValue { get { return m_MinValue; } set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); } }
		public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); } }
		public bool wholeNumbers { get { return m_WholeNumbers; } set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); } }
		public virtual float value { get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value); } }

		float ClampValue(float input) {
			float v = Mathf.Clamp(input, minValue, maxValue);
			return wholeNumbers ? Mathf.Round(v) : v;
		}
		/// <summary>
		/// Unlike Unity's Slider, no onValueChanged event exists or fires here.
		/// </summary>
		protected virtual void Set(float input) {
			m_Value = ClampValue(input);
		}
	}
}
