/*
 * Spawns notification objects from a prefab under the global canvas, passing each its message and
 * display time (seven by default).
 */
using UnityEngine;

public class NotificationManager : MonoBehaviour {
	private GlobalRefs r;
	private Transform globalCanvasT;

	private void Awake() {
		r = Util.GlobalRefs();
		globalCanvasT = GameObject.Find("GlobalCanvas").transform;
	}

	public void ShowNewNotification(string message) {
		ShowNewNotification(message, 7);
	}

	public void ShowNewNotification(string message, float duration) {
		// Passing false keeps the prefab's local layout relative to the canvas instead of its
		// world position.
		GameObject notificationGO = Instantiate(r.prefabs.notification, globalCanvasT, false);
		var note = notificationGO.GetComponent<Notification>();
		note.SetupAndShow(message, duration);
	}
}
