/*
 * Runs a timed event, available from level 31, that counts consecutive completed levels as a pipe
 * level from 0 to 3. Awake loads the saved end time and level, and Start enables the event if it
 * is already running. EnableEvent subscribes to the WinLose level events, adds the HUD button,
 * broadcasts the level through OnPipeLvUpdated and schedules EventWasFailed for when the time runs
 * out. Each new completed level raises the count, and a lost level resets it to 0. EndEvent
 * reverses all of this and reports to the events manager.
 */
using UnityEngine;
using System;

public class EventManagerFishPiper : EventManager {
	/// <summary>
	/// Current pipe level. NewLevelCompleted raises it, and a lost level or EndEvent sets it to 0.
	/// It is saved under fishPiperLevelKey only while an end time is saved too.
	/// </summary>
	public int fishPiperPipeLevel;
	/// <summary>
	/// The level before the latest change, so the dialog gets both values. For example, completing
	/// a level at 2 leaves this at 2 and the pipe level at 3.
	/// </summary>
	public int lastPiperPiperLevel;

	private GameObject hudButtonGO;
	private string fishPiperLevelKey = "fishPiperLevelKey";
	private string fishPiperEndTimeKey = "fishPiperEndTimeKey";

	public delegate void PipeLevelUpdate(int pipeLevel);
	/// <summary>
	/// Static event. Every subscriber receives the pipe level each time UpdateAllDisplays runs.
	/// </summary>
	public static event PipeLevelUpdate OnPipeLvUpdated;
	
	public override TimeSpan Duration { get; set;}
	public override DateTime EventEndTime { get; set;}
	public override int EventStartsAtLevel(){return 31;}
	public override bool Enabled { get; set;}

	GlobalRefs r;

	void Awake(){
		r = Util.GlobalRefs();
		Duration = TimeSpan.FromDays(3);  //Time from start level of event

		// Loading here puts the saved level and end time in place before Start checks IsRunning.
		TryLoadEventData();
	}

	void Start(){
		if (IsRunning()){
			EnableEvent();
		}
	}

	public override void SetStartingData(){
		fishPiperPipeLevel = 0;
	}


	public override bool EventCanBeStarted(){
		if (IsRunning()){return false;}
		return ReachedStartLevel();
	}

	public override void EnableEvent(){
		// Without this guard a second call would subscribe the WinLose handlers again, and one
		// completed level would then add two.
		if (Enabled){return;}
		if (!ReachedStartLevel()){return;}

		Enabled = true;

		TryLoadEventData();

		//subscribe to events we need to watch in order to stay enabled till event is over
		WinLose.OnNewLevelCompleted += NewLevelCompleted;
		WinLose.OnLevelOver += LevelOver;

		// Only shows info when there is progress. The optional flag drops it if any other dialog
		// is already queued.
		if (fishPiperPipeLevel > 0){
			r.dialogMG.EnqueueAndTryShowDialog(TryShowInfoDialog, true);
		}

		//Turn on fish piper for map button
		TryAddHudButton(r.prefabs.fishPiperHudButton, r.hudButtonsRightT);
		UpdateAllDisplays();

		UpdateFailedInvocation();
	}

	void OnApplicationPause(bool pauseStatus){
		// Only acts on resume. The failure timer is rebuilt from the saved end time, so it matches
		// the time still left after the pause.
		if (pauseStatus){return;}
		UpdateFailedInvocation();
	}

	void UpdateFailedInvocation(){
		// Clears every pending Invoke on this component, so repeated calls leave at most one
		// scheduled EventWasFailed.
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
		DeleteEventData();

		// Unsubscribing stops level results from changing the count after the event is over.
		WinLose.OnNewLevelCompleted -= NewLevelCompleted;	
		WinLose.OnLevelOver -= LevelOver;

		fishPiperPipeLevel = 0;
		UpdateAllDisplays();

		TryRemoveHudButton(r.prefabs.fishPiperHudButton);
		// Reports to the events manager whether the event was completed or failed.
		r.eventsMG.EventWasCompleted(this);
	}

	public void NewLevelCompleted(){
		lastPiperPiperLevel = fishPiperPipeLevel;

		// The level is capped at 3. At the cap the last level still becomes 3, but nothing is
		// saved and no dialog is queued.
		if (fishPiperPipeLevel >= 3){return;}

		fishPiperPipeLevel++;
		SaveEventData();
		UpdateAllDisplays();

		TryQueueInfoDialogWithAnimation();
	}

	public void LevelOver(bool levelWasCompleted){
		if (levelWasCompleted){return;}

		lastPiperPiperLevel = fishPiperPipeLevel;
		// The dialog reads fishPiperPipeLevel when it is actually shown, not when it is queued.
		if (lastPiperPiperLevel > 0){
			TryQueueInfoDialogWithAnimation();
		}

		// Nothing to reset, so no save and no broadcast.
		if (fishPiperPipeLevel == 0){return;}

		fishPiperPipeLevel = 0;
		SaveEventData();
		UpdateAllDisplays();
	}
	
	void TryQueueInfoDialogWithAnimation(){
		r.dialogMG.EnqueueAndTryShowMapOnlyDialog(TryShowInfoDialogWithAnimation);
	}

	public void TryShowInfoDialogWithAnimation(){
		ShowInfoDialog(fishPiperPipeLevel, lastPiperPiperLevel);
	}

	public override void TryShowInfoDialog(){
		// Passes -1 as the last level, unlike the animated path, which passes the previous level.
		ShowInfoDialog(fishPiperPipeLevel, -1);
	}

	void ShowInfoDialog(int newLevel, int lastLevel){
		GameObject dialogGO = r.dialogMG.LoadDialog("FishPiperInfoDialog");
		if (dialogGO){
			FishPiperInfoDialog dialog = dialogGO.GetComponent<FishPiperInfoDialog>();
			if (dialog){
				dialog.SetupAndShow(newLevel, lastLevel);
			}
		} else {
			Debug.LogWarning("Couldn't load Info Dialog");
		}
	}

	void UpdateAllDisplays(){
		// Raising an event with no subscribers would throw, hence the null check.
		if (OnPipeLvUpdated != null){
			OnPipeLvUpdated(fishPiperPipeLevel);
		}
	}


	/****************************
	   Saving / Loading
	****************************/
	public override void TryLoadEventData(){
		// The level is read only when an end time is saved, so a level left behind without an end
		// time is ignored.
		if (r.saveLoad.KeyExists(fishPiperEndTimeKey)){
			EventEndTime = r.saveLoad.LoadDateTime(fishPiperEndTimeKey);

			if (PlayerPrefs.HasKey(fishPiperLevelKey)){
				fishPiperPipeLevel = PlayerPrefs.GetInt(fishPiperLevelKey);
			}
		}
	}
	public override void SaveEventData(){
		r.saveLoad.SaveDateTime(fishPiperEndTimeKey, EventEndTime);

		PlayerPrefs.SetInt(fishPiperLevelKey, fishPiperPipeLevel);
		PlayerPrefs.Save();
	}
	public override void DeleteEventData(){
		// Fetches the global refs again instead of relying on the field set in Awake.
		r = Util.GlobalRefs();
		// Setting the end time to now marks no time remaining.
		EventEndTime = DateTime.Now;
		r.saveLoad.DeleteKey(fishPiperEndTimeKey);

		PlayerPrefs.DeleteKey(fishPiperLevelKey);
		PlayerPrefs.Save();
	}
}
