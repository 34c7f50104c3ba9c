// Stand-in for the TextMeshPro plugin: the texts (TMP_Text, TextMeshProUGUI, TextMeshPro). Plain: they
// store the text, color and font size that are set, and draw nothing.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro {
	public abstract class TMP_Text : MaskableGraphic {
		[SerializeField] protected string m_text = "";
		[SerializeField] protected float m_fontSize = 36f;
		public virtual string text { get { return m_text; } set { m_text = value; } }
		public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
	}

	public class TextMeshProUGUI : TMP_Text { }

	public class TextMeshPro : TMP_Text { }
}
