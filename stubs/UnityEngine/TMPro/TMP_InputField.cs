// Stand-in for the TextMeshPro plugin: the input field. Plain: a host that types into the field sets
// text and then invokes onEndEdit with it, as the field does when editing ends.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro {
	public class TMP_InputField : Selectable {
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] protected string m_Text = "";
		[SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
		public string text { get { return m_Text; } set { SetText(value, true); } }

		void SetText(string value, bool sendCallback) {
			value = value ?? "";
			if (m_Text == value) return;
			m_Text = value;
			if (sendCallback) m_OnValueChanged.Invoke(m_Text);
		}
	}
}
