/*
 * Records the object's parent and sibling index in Awake so that Restore can put it back in that
 * exact hierarchy spot.
 */
using UnityEngine;

public class DefaultUIPositionSaver : MonoBehaviour {
	Transform defaultParent;
	int defaultSiblingIndex;

	void Awake () {
		defaultParent = transform.parent;
		defaultSiblingIndex = transform.GetSiblingIndex ();
	}

	public void Restore () {
		transform.SetParent (defaultParent, false);
		transform.SetSiblingIndex (defaultSiblingIndex);
	}
}
