// Stand-in for the TextMeshPro plugin: the input field. Plain: a host that types into the field sets
// text and then invokes onEndEdit with it, as the field does when editing ends.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro {
	public class TMP_InputField : Selectable {
		[Serializable] public class SubmitEvent : UnityEvent<string> { }

		[SerializeField] protected string m_Text = "";
		[SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();

		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}
}
