/*
 * Decides when the current level is won or lost and drives what follows: analytics, win music, an
 * earned life, the win sequence, star and high-score recording, and dialogs. Completion is checked
 * when callers invoke CheckLevelComplete. Failure is checked after every move through
 * MovesManager.OnMoved, where running out of moves or any countdown reaching zero opens a continue
 * dialog. A win with moves left or fish tiles on the board plays a staged win sequence; tapping
 * skips it, and WinSequenceCompleted then records the score and shows the completion dialog.
 * OnLevelOver and OnNewLevelCompleted let other components react.
 */
using System.Collections.Generic;
using UnityEngine;

public class WinLose : MonoBehaviour 
{
    /// <summary>
    /// levelCompleted is false both when the player quits and when ForceLevelEnd is called.
    /// </summary>
    public delegate void LevelOverAction (bool levelCompleted);
    public static event LevelOverAction OnLevelOver;

    public delegate void NewLevelCompleteAction();
    public static event NewLevelCompleteAction OnNewLevelCompleted;
    

    private GlobalRefs r;

    /// <summary>
    /// NotStarted means no sequence is in progress, which makes TrySkipWinSequence return early.
    /// </summary>
    public WinSequence CurrentWinSequence;
    public enum WinSequence
    {
        NotStarted,
        OneBlastText, 
        TwoFishBlast, 
        ThreeSwimAnim
    }

    void Awake()
    {
        r = Util.GlobalRefs();
    }

    void Start () 
    {
        MovesManager.OnMoved += CheckLevelFail;
    }

    void OnDestroy ()
    {
        MovesManager.OnMoved -= CheckLevelFail;
    }

    public bool LevelIsInPlay()
    {
        // A level counts as started whenever a level object is loaded, so after a win it stays
        // started but is no longer in play.
        return CurrentLevelIsStarted() && !CurrentLevelIsComplete() && !CurrentLevelIsFailed();
    }

    public void CheckLevelComplete () 
    {
        if (!CurrentLevelIsStarted()) return;

        if(r.goalMG.TotalGoalsRemaining() <= 0) 
        {
            LevelWasCompleted();
        }
    }

    public bool CurrentLevelIsStarted () 
    {
        return r.levelLoader.currentLevelGO != null;
    }

    public bool CurrentLevelIsComplete () 
    {
        if (!CurrentLevelIsStarted ()) return false;
        
        return r.goalMG.TotalGoalsRemaining() <= 0;
    }

    public bool CurrentLevelIsFailed () 
    {
        if (!CurrentLevelIsStarted ()) return false;

        // A countdown counts only at exactly 0.
        return r.movesMG.movesRemaining <= 0 || AnyCountdownableAtZero();
    }

    private void LevelOverActions (bool levelCompleted) 
    {
        if (OnLevelOver != null) OnLevelOver(levelCompleted);
        r.boosterHub.trayAnimation.Hide();
    }

    public void TryShowLvCompleteDialog(){
  
            r.levelCompleteDialog.SetupAndShow(r.levelLoader.CurrentLevelNumber,r.goalMG.goalItems);

    }

    private bool AnyCountdownableAtZero () 
    {
        List<Countdownable> countdownables = TileUtil.AllCountdownables();
        foreach (Countdownable countdownable in countdownables)
        {
            if(countdownable.Countdown == 0) return true;
        }

        return false;
    }

    public void CheckLevelFail () 
    {
        // Completion is checked first, so a final move that clears the last goal with zero moves
        // left counts as a win, not a failure.
        if (CurrentLevelIsComplete()) return;
        if (!CurrentLevelIsStarted ()) return;
        // An open ContinueDialog is already handling the failure, so later moves do not stack a
        // second one.
        if (FindObjectOfType<ContinueDialog>()) return;

        if(CurrentLevelIsFailed()) 
        {
            ContinueDialog dialog = r.dialogMG.LoadDialog("ContinueDialog").GetComponent<ContinueDialog>();
            // Tells the dialog whether any countdown is at zero, not only that moves ran out.
            dialog.SetupAndShow(AnyCountdownableAtZero());
        }

    }

    public void ForceLevelEnd()
    {
        LevelOverActions(false);
    }
    
    public void PlayerChoseQuitLevel () 
    {
        int levelNumber = r.levelLoader.CurrentLevelNumber;

        if (!Application.isEditor)
        {
            AnalyticsUtil.LogLevelFailed(levelNumber);
        }

        LevelOverActions(false);
        // The fail dialog is queued through the dialog manager; ShowLevelFailDialog itself does
        // nothing unless the levels view is showing.
        r.dialogMG.EnqueueAndTryShowDialog(ShowLevelFailDialog, false);
    }

    public void ShowLevelFailDialog () 
    {
        if(!r.sceneMG.LevelsViewIsShowing()) return;

        int levelNumber = r.levelLoader.CurrentLevelNumber;

        r.levelFailDialog.SetupAndShow(levelNumber);
    }

    public void LevelWasCompleted() 
    {
        
        int levelNumber = r.levelLoader.CurrentLevelNumber;
        if (!Application.isEditor)
        {
            AnalyticsUtil.LogLevelCompleted(levelNumber);
        }

        LevelOverActions(true);
        r.audioHelper.TryPlayWinMusic();
        r.livesMG.EarnALife();
        
        // With 0 moves and no fish tiles, scoring and the dialog happen at once; otherwise they
        // wait until the sequence calls WinSequenceCompleted.
        if(r.movesMG.movesRemaining > 0 || TileUtil.AllFishTiles().Count > 0) 
        {
           
            TryPlayWinSequence(WinSequence.OneBlastText);
        }
        else 
        {
           

            CheckForNewLevelCompleted();
        }
    }


    private void CheckForNewLevelCompleted () 
    {
        int levelNumber = r.levelLoader.CurrentLevelNumber;
       
        // A high score of 0 marks a level never completed, and it must be read before
        // TryRecordHighScore updates it.
        bool newLevelCompleted = r.score.highScores[levelNumber] == 0;
        
        r.score.CheckForEarnedNewStars(levelNumber);
        r.score.TryRecordHighScore(levelNumber);

        if(newLevelCompleted && OnNewLevelCompleted != null) OnNewLevelCompleted();
        
        TryShowLvCompleteDialog();
    }

    void Update()
    {
        // Any click while complete reaches TrySkipWinSequence, which ignores it when no sequence
        // stage is set.
        if(CurrentLevelIsComplete() && Input.GetMouseButtonDown(0)) {
         
        TrySkipWinSequence();
      
        }
    }

    public void TryPlayWinSequence(WinSequence winSequence)
    {
        CurrentWinSequence = winSequence;
        r.spriteDarkScreen.FadeIn(gameObject, 50, 0);

        switch (winSequence)
        {
        case WinSequence.OneBlastText : 
            r.blastTextAnim.PlayAnim();
            break;
        case WinSequence.TwoFishBlast : 
            r.blastManager.PlayWinBlast();
            break;
        case WinSequence.ThreeSwimAnim : 
            r.levelCompleteAnim.PlayAnimation();
            break;
        }
    }

    public void TrySkipWinSequence()
    {
        if(CurrentWinSequence == WinSequence.NotStarted) return;
        // Skipping is disabled while HighestScoredLevel returns 0.
        if(r.score.HighestScoredLevel() == 0) return;
        
        r.blastTextAnim.TrySkipAnim();
        r.blastManager.TrySkipRemainingBlasts();
        r.levelCompleteAnim.TrySkipAnim();
        // The stage animations are only asked to skip; completion, scoring and the dialog then run
        // straight away.
        WinSequenceCompleted();
    }

    public void WinSequenceCompleted()
    {
        // Resetting to NotStarted first means a later tap cannot trigger a second round of
        // scoring.
        CurrentWinSequence = WinSequence.NotStarted;
        r.spriteDarkScreen.FadeOut(gameObject);
        CheckForNewLevelCompleted(); 
    }
}
