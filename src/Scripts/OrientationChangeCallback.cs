/*
 * Whenever this RectTransform's size changes, even in edit mode, it waits 0.15 s, refits the map
 * camera's field of view, then raises OnOrientationChanged.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OrientationChangeCallback : MonoBehaviour {
	public delegate void OnOrientationAction(); //declare the type of function
	public static event OnOrientationAction OnOrientationChanged; //assign it to an event
	private GlobalRefs r;
	private void SetRefs() {
		if(!r)
		r = Util.GlobalRefs();
	}

	private void OnRectTransformDimensionsChange() {
		SetRefs();
		Invoke("UpdateLayout", 0.15f);
	}

	void UpdateLayout() {
		r.mapCamera.SetFOVforAspectRatio();

		if (OnOrientationChanged != null)
			OnOrientationChanged();
	}
}
