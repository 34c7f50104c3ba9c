/*
 * Runs a server-timed starfish leaderboard tournament over GameSparks, available from level 30.
 * When GameSparks becomes available, or the app resumes, TryConnectToUpdateEventStatus requests
 * the server time one second later. ReceivedServerTime then compares the server timestamp with the
 * saved one. A match means the player is still in that tournament, so the end time is synced and
 * the event enabled. A zero saved timestamp means the player has not joined, so it requests a
 * group, and ReceivedGroupIDAndTimeKey stores the partition, submits the score and starts. Any
 * other timestamp means the tournament finished, so the claim dialog opens, and claiming awards
 * the prize and clears the partition.
 */
using UnityEngine;
using System;

public class EventManagerStarfishTourney : EventManager {

	[Header("SET")]
	public GameObject playerNameSupportGO;

	private string starfishTourneyEndTimeKey = "starfishTourneyEndTimeKey";
	private string groupKey = "starfishTourneyGroupKey";
	private string timeStampKey = "starfishTourneyTimeStampKey";
	private string shownEventStartDialogKey = "shownEventStartDialogKey";
	private string wantShowCantEarnWarningKey = "wantShowCantEarnWarningKey";
	private GlobalRefs r;
	/// <summary>
	/// A group ID and timestamp of zero mean no partition. Together they form the partition string
	/// the leaderboard uses.
	/// </summary>
	private int currentGroupID;
	private int currentTimeStamp;
	public override TimeSpan Duration { get; set;}
	public override DateTime EventEndTime { get; set;}
	public override int EventStartsAtLevel(){return 30;}
	public override bool Enabled { get; set;}


	void Awake(){
		r = Util.GlobalRefs();
		TryLoadEventData();

		// Static subscription, so GameSparksStatusUpdate runs whenever GameSparks availability
		// changes.
		GameSparks.Core.GS.GameSparksAvailable += GameSparksStatusUpdate;
	}

	void Start(){
		playerNameSupportGO.SetActive(EventCanBeStarted());
	}

	void OnApplicationPause(bool pauseStatus){
		if (!pauseStatus){
			Invoke("TryConnectToUpdateEventStatus", 1);
			playerNameSupportGO.SetActive(EventCanBeStarted());
		}
	}

	public void GameSparksStatusUpdate(bool status){
		if (status){
			Invoke("TryConnectToUpdateEventStatus", 1);

		} else {
			// Loss of connection only disables an event that is enabled. Saved data stays for the
			// next check.
			if (Enabled && !GameSparks.Core.GS.Available){
				DisableEvent();
			}
		}
	}

	/********* Event Init *********/

	public void TryConnectToUpdateEventStatus(){
		// Skips when the start level is beyond the next playable level. With a highest scored
		// level of 28, 29 is less than 30, so it returns. At 29 it proceeds.
		if (EventStartsAtLevel() > r.score.HighestScoredLevel()+1){
			return;
		}

		// Without authentication the event is hidden and a reconnect is requested.
		if (GameSparks.Core.GS.Authenticated){
			r.gameSparksLeaderboard.GetServerTime();
		} else {
			DisableEvent();
			GameSparks.Core.GS.Reconnect();
		}
	}


	public void ReceivedServerTime(int timeStamp, int secondsTilEventEnds){
		// Drops any pending status checks before scheduling a new one.
		CancelInvoke();
		// A server timestamp of zero means no active tournament.
		if (timeStamp == 0){
			DisableEvent();
			return;
		}

		TimeSpan timeTilEventEnds = TimeSpan.FromSeconds(secondsTilEventEnds);
		// Joins only with more than an hour left. For example, 3000 seconds left is below 3600, so
		// nothing happens.
		TimeSpan timeTilEventEndsBuffer = TimeSpan.FromHours(1);

		if (currentTimeStamp == timeStamp){
			//already part of this event
			SyncEventTime(timeTilEventEnds);

			if (!Enabled){
				EnableEvent();
			}

		} else if (currentTimeStamp == 0){
			//never performed my initial event check

			//show event if enough time left in tournament
			if (timeTilEventEnds > timeTilEventEndsBuffer && EventCanBeStarted()){
				TryStartEvent();
				SyncEventTime(timeTilEventEnds);
			}

		} else {
			//Event Over, time to claim my prize
			TournamentHasFinished();
			return;
		}
	}

	void SyncEventTime(TimeSpan timeTilEventEnds){
		// The end time comes from the local clock plus the server's remaining seconds.
		EventEndTime = DateTime.Now + timeTilEventEnds;
		SaveEventData();

		if (SecsTilEventEnds() > 0){
			CancelInvoke();
			// Checks the status again at the end time. That check reaches TournamentHasFinished
			// once the server timestamp has moved on.
			Invoke("TryConnectToUpdateEventStatus", SecsTilEventEnds());
		}
	}

	void TryStartEvent(){
		if (!EventCanBeStarted()){return;}

		// Only queues the name dialog. The group request goes ahead either way.
		if (!r.gameSparksHub.PlayerNameIsValid()){
			r.dialogMG.EnqueueAndTryShowDialog(TryShowNameDialog);
		}

		r.gameSparksLeaderboard.GetGroupIDAndTimeKey();
	}


	public void ReceivedGroupIDAndTimeKey(int newGroupID, int newTimeStamp){
		// A repeated reply for the same partition is ignored, so the score is not submitted twice.
		if (newTimeStamp == currentTimeStamp && newGroupID == currentGroupID){
			if (Debug.isDebugBuild){
				Debug.Log("Already in correct group.");
			}
			return;
		}

		currentGroupID = newGroupID;
		currentTimeStamp = newTimeStamp;
		SaveEventData();

		//first add our current score
		r.gameSparksLeaderboard.SubmitNewLeaderboardScore(0, r.score.HighestScoredLevel(), CurrentPartition());

		if (EventCanBeStarted()){
			StartEvent();
		}
	}

	public override void StartEvent (){
		if (!HaveAValidPartition()){return;}
		// The first-time intro dialog is shown once. After that the info dialog is queued as
		// optional.
		if (!ShownEventStartDialog()){
			r.dialogMG.EnqueueAndTryShowMapOnlyDialog(ShowEventStartDialog);
		}else{
			r.dialogMG.EnqueueAndTryShowMapOnlyDialog(TryShowInfoDialog, true);
		}
		SaveEventData();

		EnableEvent();
	}

	public override void EnableEvent(){
		if (Enabled){return;}
		if (!ReachedStartLevel()){return;}

		Enabled = true;
		TryAddHudButton(r.prefabs.starfishTourneyHudButton, r.hudButtonsLeftT);
	}

	public void DisableEvent(){
		// Cancels every pending Invoke, including scheduled status checks.
		CancelInvoke();
		Enabled = false;
		TryRemoveHudButton(r.prefabs.starfishTourneyHudButton);
	}

	public override bool EventCanBeStarted(){
		return ReachedStartLevel();
	}

	public override void EndEvent(bool eventWasCompleted){
		DisableEvent();
		DeleteEventData();

		if (GameSparks.Core.GS.Authenticated){
			// After clearing the partition, tries to join the next tournament 5 seconds later.
			Invoke("TryConnectToUpdateEventStatus", 5);
		}
	}

	/// <summary>
	/// Expiry is handled through server time, so nothing happens here.
	/// </summary>
	public override void EventWasFailed(){}

	public override void SetStartingData(){}


	void TournamentHasFinished(){
		DisableEvent();
		r.dialogMG.EnqueueAndTryShowMapOnlyDialog(TryShowClaimPrizeInfoDialog);
	}

	/********* Event Init *********/


	/***** Dialogs n Stuff *****/

	public override void TryShowInfoDialog(){
		if (!HaveAValidPartition()){
			Debug.LogWarning("need a valid partition to show info dialog");
			DisableEvent();
			return;
		}

		// An open tourney dialog is left as it is.
		StarfishTourneyDialog dialog = FindObjectOfType<StarfishTourneyDialog>();
		if (dialog){
			return;
		}

		dialog = r.dialogMG.LoadDialog("StarfishTourneyDialog").GetComponent<StarfishTourneyDialog>();
		dialog.SetupAndShow(CurrentPartition());
	}

	bool ShownEventStartDialog(){
		// Always false in the editor, so the intro dialog shows on every run there.
		if (Application.isEditor){return false;}
		return PlayerPrefs.HasKey(shownEventStartDialogKey);
	}

	public void ShowEventStartDialog(){
		r.dialogMG.ShowDialogAnimsDialog("StarfishTourneyInfoDialog");
		PlayerPrefs.SetString(shownEventStartDialogKey, "true");
		PlayerPrefs.Save();
	}

	void TryShowClaimPrizeInfoDialog(){
		if (!HaveAValidPartition()){
			Debug.LogWarning("need a valid partition to show info dialog");
			DisableEvent();
			return;
		}
		
		StarfishTourneyDialog dialog = FindObjectOfType<StarfishTourneyDialog>();
		if (dialog){
			// An open claim dialog is kept. A regular one is hidden and replaced by the claim
			// version.
			if (dialog.ClaimState){return;}
			dialog.dialogAnims.Hide();
		}

		dialog = r.dialogMG.LoadDialog("StarfishTourneyDialog").GetComponent<StarfishTourneyDialog>();
		dialog.SetupAndShow(CurrentPartition(), true);
	}
	/***** Dialogs n Stuff *****/


	/********* Award Prizes *********/
	public void ClaimPrizeAndStartNextEvent(int finalRank){
		CancelInvoke();
		// Without a saved timestamp there is nothing to claim. EndEvent zeroes it, so a second
		// claim stops here.
		if (currentTimeStamp == 0){return;}
		//claim prizes:

		if (CoinsForRank(finalRank) > 0){
			r.currencyManager.EarnCurrency(CoinsForRank(finalRank), true);

		} else if (NarwhalForRank(finalRank)){
			r.boostMG.AddBoosts(r.boosts.Narwhal, 1);
		}

		EndEvent(true);
	}
	/********* Award Prizes *********/


	/********* Saving / Loading *********/
	public override void TryLoadEventData(){
		if (r.saveLoad.KeyExists(starfishTourneyEndTimeKey)){
			EventEndTime = r.saveLoad.LoadDateTime(starfishTourneyEndTimeKey);
		}

		// A missing key leaves the field as it was.
		if (PlayerPrefs.HasKey(groupKey)){
			currentGroupID = PlayerPrefs.GetInt(groupKey);
		}

		if (PlayerPrefs.HasKey(timeStampKey)){
			currentTimeStamp = PlayerPrefs.GetInt(timeStampKey);
		}
	}
	public override void SaveEventData(){
		r.saveLoad.SaveDateTime(starfishTourneyEndTimeKey, EventEndTime);
		PlayerPrefs.SetInt(groupKey, currentGroupID);
		PlayerPrefs.SetInt(timeStampKey, currentTimeStamp);
		PlayerPrefs.Save();
	}
	public override void DeleteEventData(){
		r = Util.GlobalRefs();
		EventEndTime = DateTime.Now;

		r.saveLoad.DeleteKey(starfishTourneyEndTimeKey);
		currentGroupID = 0;
		currentTimeStamp = 0;
		// Writes zeros instead of deleting the keys, so the next load reads 0. This also saves the
		// end-time key again with the time set above.
		SaveEventData();
	}
	/********* Saving / Loading *********/


	public bool HaveAValidPartition(){
		return (currentGroupID != 0 && currentTimeStamp != 0);
	}

	public string CurrentPartition(){
		// For example, timestamp 1700 and group 4 give "1700_4".
		return currentTimeStamp+"_"+currentGroupID;
	}

	public void TryShowNameDialog(){
		r.dialogMG.ShowDialogAnimsDialog("StarfishTourneyNameDialog");
	}

	public bool NarwhalForRank(int rank){
		return (rank > 3 && rank <= 10);
	}

	public int CoinsForRank(int rank){
		if (rank == 1) {return 250;}
		if (rank == 2) {return 100;}
		if (rank == 3) {return 50;}

		return 0;
	}

	public void NewStarsEarned(int count){
		if (!Enabled){return;}
		// A count of zero or a missing partition is skipped. Without authentication the event is
		// disabled instead of submitting.
		if (count == 0){return;}
		if (!HaveAValidPartition()){return;}

		if (GameSparks.Core.GS.Authenticated){
			r.gameSparksLeaderboard.SubmitNewLeaderboardScore(count, r.score.HighestScoredLevel(), CurrentPartition());
		} else {
			DisableEvent();
		}
	}

	public void ShowedCantEarnWarning(){
		PlayerPrefs.SetString(wantShowCantEarnWarningKey, "true");
		PlayerPrefs.Save();
	}

	public bool WantShowCantEarnWarning(){
		// True only while enabled and until ShowedCantEarnWarning has stored its key.
		if (!Enabled){return false;}

		if (PlayerPrefs.HasKey(wantShowCantEarnWarningKey)){
			return false;
		}

		return true;
	}
}
