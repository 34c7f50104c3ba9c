/*
 * Starts events one at a time from a fixed list of event managers. On Start, and whenever an event
 * reports completion, it starts the first listed manager that can start. This happens only when no
 * listed event is running or enabled, and never with the one that just finished.
 * ManagerForEventType maps the enum to managers held in the global refs.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventsManager : MonoBehaviour {

    private GlobalRefs r;

    public enum EventType { None, FishPiper, StarfishTourney, Spacer };

    private EventManager lastEventMG;

    private List<EventManager> allEventMGs = new List<EventManager>();

    void Awake () {
        r = Util.GlobalRefs();
        PopulateAllEventMGs();
    }

    void Start() {
        CheckForStartNextEvent();
    }

    public void CheckForStartNextEvent() {
        if (EventsRunningOrEnabledCount() == 0) {
            foreach (EventManager mg in allEventMGs) { // start the first event in the list that can be started
                // Skipping lastEventMG keeps the event that just completed from starting again
                // straight away.
                if (mg.EventCanBeStarted() && (lastEventMG == null || lastEventMG != mg)) {
                    mg.StartEvent();
                    if (Debug.isDebugBuild) Debug.Log("Started Event " + mg.GetType());
                    return;
                }
            }
        }
    }

    private int EventsRunningOrEnabledCount() {
        int count = 0;
        foreach (EventManager mg in allEventMGs) {
            // An event blocks a new start if it is running or its Enabled flag is set.
            if (mg.IsRunning() || mg.Enabled) count++; 
        }
        return count;
    }

    private void PopulateAllEventMGs() {
        allEventMGs.Clear();
        // Only these two managers are candidates for an automatic start; the starfish tourney
        // manager is reachable through ManagerForEventType but is not started here.
        allEventMGs.Add(r.fishPiperMG);
        allEventMGs.Add(r.SpacerNonEventMG);
    }

    public void HideAllLevelDialogs() {
        r.levelStartDialog.CloseDialog();
        r.levelCompleteDialog.Continue();
        r.levelFailDialog.CloseDialog();
    }

    public void EventWasCompleted(EventManager eventMG) {
        lastEventMG = eventMG;
        CheckForStartNextEvent();
    }

    public EventManager ManagerForEventType(EventType type) {
        switch (type) {
            case EventType.FishPiper: return r.fishPiperMG;
            case EventType.StarfishTourney: return r.starfishTourneyMG;
            case EventType.Spacer: return r.SpacerNonEventMG;
            case EventType.None: return null;
        }
        // Values not matched by a case return null.
        return null;
    }

}
