/*
 * Writes the remaining time of one event type into a TextMeshPro label once per second while the
 * object is enabled.
 */
using UnityEngine;
using TMPro; 

public class EventTimer : MonoBehaviour {
	GlobalRefs r;
	TextMeshProUGUI timerText;
	[Header ("set!")]
	public EventsManager.EventType type;
	EventManager eventMG;

	void Awake () {
		r = 		Util.GlobalRefs ();
		timerText = 	GetComponent<TextMeshProUGUI> ();
		// The manager is looked up only once, so changing type after Awake has no effect.
		eventMG = 	r.eventsMG.ManagerForEventType (type);
		if (timerText==null) {
			Debug.LogWarning ("Need Text for timer on " + gameObject.name + type.ToString ());
		}
	}

	void OnEnable () {
		// Runs at once, then every second. OnDisable cancels it, and re-enabling restarts it.
		InvokeRepeating ("UpdateTimerText", 0, 1f);
	}
	void OnDisable () {
		CancelInvoke ();
	}

	void UpdateTimerText () {
		if (eventMG==null) {
			Debug.LogWarning ("Set EventMG on " + gameObject.name);
			return;
		}
		timerText.text = eventMG.TimeTilEventEnds ();
	}
}
