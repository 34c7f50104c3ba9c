/*
 * Runs a plain timed event that starts at level 1, can always be started, lasts one day and saves
 * only its end time. Enabling it schedules EventWasFailed for the saved end time. That ends the
 * event and reports it to the events manager.
 */
using UnityEngine;
using System;

public class EventManagerSpacer : EventManager {
	private string spacerEndTimeKey = "spacerEndTimeKey";
	public override TimeSpan Duration { get; set;}
	public override DateTime EventEndTime { get; set;}
	public override bool Enabled { get; set;}

	GlobalRefs r;

	void Awake(){
		r = Util.GlobalRefs();
		// One day, measured from when the event starts.
		Duration = TimeSpan.FromDays(1);  //Time from start level of event
		TryLoadEventData();
	}

	public override int EventStartsAtLevel(){return 1;}

	public override void SetStartingData(){}

	public override void EnableEvent(){
		Enabled = true;

		if (Debug.isDebugBuild){
			Debug.Log("EnableEvent SpacerNonEventManager");
		}

		// Cancelling first leaves a single pending end timer even if EnableEvent runs again. If
		// the end time has passed, nothing is scheduled.
		CancelInvoke();
		if (SecsTilEventEnds() > 0){
			Invoke("EventWasFailed", SecsTilEventEnds());
		}
	}

	public override void EventWasFailed(){
		EndEvent(false);
	}

	public override void EndEvent(bool eventWasCompleted){
		Enabled = false;

		if (Debug.isDebugBuild){
			Debug.Log("EndEvent SpacerNonEventManager");
		}

		// Reported the same way whether the event failed or completed.
		r.eventsMG.EventWasCompleted(this);
	}

	public override bool EventCanBeStarted(){return true;}

	public override void TryShowInfoDialog(){}


	/****************************
	   Saving / Loading
	****************************/
	public override void TryLoadEventData(){
		if (r.saveLoad.KeyExists(spacerEndTimeKey)){
			EventEndTime = r.saveLoad.LoadDateTime(spacerEndTimeKey);
		}
	}
	public override void SaveEventData(){
		r.saveLoad.SaveDateTime(spacerEndTimeKey, EventEndTime);
		PlayerPrefs.Save();
	}
	public override void DeleteEventData(){
		// End time set to the present, so no time is left.
		EventEndTime = DateTime.Now;

		r.saveLoad.DeleteKey(spacerEndTimeKey);
		PlayerPrefs.Save();
	}
}
