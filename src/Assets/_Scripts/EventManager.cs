/*
 * Base for timed game events. Subclasses supply the storage, duration, end time and dialog, and
 * this class runs the shared start, enable and timing steps. StartEvent clears old data, sets the
 * end time, seeds and saves new data, then enables the event, which schedules EventWasFailed for
 * the moment time runs out. HUD buttons are wired to TryShowInfoDialog and removed by matching the
 * prefab's name in both HUD button containers.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract class EventManager : MonoBehaviour
{
    public virtual void StartEvent()
    {
        // Old data is deleted before the new data is written, and EnableEvent runs last so the
        // fail timer uses the new end time.
        DeleteEventData();
        // The count starts at midnight today, so a 3-day Duration started at 15:00 ends 2 days 9
        // hours later.
        EventEndTime = DateTime.Today + Duration;
        SetStartingData();
        SaveEventData();
        EnableEvent();
    }

    public virtual void EnableEvent()
    {
        if (Enabled)
        {
            return;
        }
        Enabled = true;
        CancelInvoke(); // Cancel any pending eventfails
        // If the end time has already passed, nothing is scheduled, so EventWasFailed is not
        // called from here.
        if (SecsTilEventEnds() > 0)
        {
            Invoke("EventWasFailed", SecsTilEventEnds());
        }
    }

    public void TryAddHudButton(GameObject buttonPrefab, Transform parent)
    {
        GameObject newButtonGO = Instantiate(buttonPrefab, parent);
        newButtonGO.name = buttonPrefab.name; // to get rid of 'clone' at end
        Button newButton = newButtonGO.GetComponent<Button>();
        newButton.onClick.AddListener(TryShowInfoDialog);
    }

    public void TryRemoveHudButton(GameObject buttonPrefab)
    {
        GlobalRefs r = Util.GlobalRefs();
        foreach (Transform hudButtonTrans in r.hudButtonsLeftT.Cast<Transform>().Concat(r.hudButtonsRightT.Cast<Transform>()))
        {
            // Matching uses only the name, so every HUD child with the prefab's name is destroyed.
            if (hudButtonTrans.name == buttonPrefab.name)
            {
                Destroy(hudButtonTrans.gameObject);
            }
        }
    }

    // Optionally override these
    public virtual int LevelsComplete { get; set; }
    public virtual void LevelWasCompleted(int levelNumber) { }
    
    // Required overrides
    public abstract bool Enabled { get; set; }
    public abstract TimeSpan Duration { get; set; }
    public abstract DateTime EventEndTime { get; set; }
    public abstract void SetStartingData();
    public abstract void TryLoadEventData();
    public abstract void DeleteEventData();
    public abstract void SaveEventData();
    public abstract void EventWasFailed();
    public abstract void EndEvent(bool eventWasCompleted);
    public abstract bool EventCanBeStarted();
    public abstract void TryShowInfoDialog();
    public abstract int EventStartsAtLevel();


    // Helper methods
    public bool IsRunning()
    {
        return EventEndTime > DateTime.Now;
    }

    public bool ReachedStartLevel()
    {
        // The +1 counts the next unplayed level: if the highest scored level is 4, an event that
        // starts at level 5 qualifies.
        return EventStartsAtLevel() <= Util.GlobalRefs().score.HighestScoredLevel() + 1;
    }

    public float SecsTilEventEnds()
    {
        return (float)((EventEndTime - DateTime.Now).TotalSeconds);
    }

    public string TimeTilEventEnds()
    {
        float seconds = SecsTilEventEnds();
        if (seconds <= 0)
        {
            return "...";
        }
        // For example, any positive time left gives the condensed time followed by " left", and
        // zero or less gives "...".
        return (Util.FormattedTimeCondensed(seconds) + " left");
    }


}
