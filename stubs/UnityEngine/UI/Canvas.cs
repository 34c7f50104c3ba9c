// Stand-in for Unity's UI (UnityEngine; the Unity engine is not rebuilt): Canvas and CanvasGroup. Plain:
// they store what is set and draw nothing; a CanvasGroup's interactable is honoured by the Selectables
// below it, as in Unity.
namespace UnityEngine {
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour {
		public float planeDistance = 100f;
	}

	public sealed class CanvasGroup : Behaviour {
		public float alpha = 1f;
		public bool interactable = true;
		public bool ignoreParentGroups;
	}
}
