// Stand-in for Unity's UI (UnityEngine.UI; the Unity engine is not rebuilt): the graphics. Plain: they
// store what is set (color, sprite, fill amount) and draw nothing. As in Unity they sit on a
// RectTransform.
namespace UnityEngine.UI {
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : Behaviour {
		[SerializeField] protected Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic {
		[SerializeField] Sprite m_Sprite;
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
	}
}
