/*
 * Drives a level's tutorial overlay. It looks up the panel, text, hand, arrow, continue button and
 * fish animator under its own transform, then asks the fish, shell and booster tutorial components
 * on the same object whether the current level wants a tutorial. Whether a tutorial is showing is
 * judged only by the panel being active in the hierarchy. Ending a tutorial marks the run
 * finished, clears the overlay, lowers lifted tiles and raises the static OnTutorialOver event
 * after showing the booster tray.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class LevelTutorials : MonoBehaviour {
    public delegate void TutorialOverActions();
    /// <summary>
    /// Static, so handlers are shared across instances. It fires at start when neither the fish nor
    /// the shell tutorial is wanted, or when a showing tutorial is ended.
    /// </summary>
    public static event TutorialOverActions OnTutorialOver;
    private GlobalRefs r;
    public DialogAnims dialogAnims;
    private ShellTutorial shellTut;
    private FishTutorial fishTut;
    private BoosterTutorial boostTut;
    public GoalType goalType;
    public List<GameObject> tilesToLift;
    private Transform tutorialArrowT;
    private TextMeshProUGUI tutorialText;
    private RectTransform panelRectRT, tutorialHandRT, tutorialFishRT;
    private GameObject buttonGO, buttonShelfGO;
    public int step { get; private set; }
    public bool HasFinished { get; private set; }
    private Animator fishAnimator;

    /// <summary>
    /// Lookups run in two groups guarded by r and tutorialText. Repeated calls are cheap, and each
    /// group is filled once per instance.
    /// </summary>
    public void SetRefs() {
        if (!r) {
            r = Util.GlobalRefs();
            shellTut = GetComponent<ShellTutorial>();
            fishTut = GetComponent<FishTutorial>();
            boostTut = GetComponent<BoosterTutorial>();
            fishAnimator = transform.Find("TutorialFish").GetComponent<Animator>();
            tutorialFishRT = fishAnimator.GetComponent<RectTransform>();
        }
        if (!tutorialText) {
            dialogAnims = GetComponent<DialogAnims>();
            tutorialArrowT = transform.Find("TutorialArrow");
            Transform panelT = transform.Find("Panel");
            panelRectRT = panelT.GetComponent<RectTransform>();
            tutorialHandRT = transform.Find("TutorialHand").GetComponent<RectTransform>();
            tutorialText = panelT.Find("MainImage").Find("TutorialText").GetComponent<TextMeshProUGUI>();
            
            buttonGO = panelT.Find("ContinueButton").gameObject;
            buttonShelfGO = panelT.Find("ButtonPanelMask").gameObject;
        }
    }
    /// <summary>
    /// Uses fishAnimator, so SetRefs must already have run. The fish then stays hidden until
    /// ShowTutorial brings it in.
    /// </summary>
    void OnEnable() {
        fishAnimator.gameObject.SetActive(false);
    }
    public void StepWasCompleted() {
        step ++;
    }
    public void MoveMade() {
        if (HasFinished) { return; }
        // Only the fish and shell tutorials are advanced here, and only while the panel is active.
        if (TutorialIsShowing()) {
            fishTut.TryShowNextStep();
            shellTut.TryShowNextStep();
        }
    }
    public void ShowTutorial() {
        dialogAnims.Show(true);
        // The fish re-enters only when it is inactive or parked in its waiting state, so an idling
        // fish does not replay its entrance. Exit is reset first so a stale exit trigger cannot
        // follow Enter.
        if (!fishAnimator.gameObject.activeInHierarchy || fishAnimator.GetCurrentAnimatorStateInfo(0).IsName("tutorialFishWaiting")) {
            fishAnimator.gameObject.SetActive(true);
            fishAnimator.ResetTrigger("Exit");
            fishAnimator.SetTrigger("Enter");
        }
    }
    public void HideTutorial() {
        dialogAnims.Hide();
    }
    public void TryShowLevelTutorial() {
        step = 1;   // defaults to 1
        HasFinished = false;
        SetRefs();
        int curLvl = r.levelLoader.CurrentLevelNumber;
        // This check ignores boosters. A booster-only level fires the complete event at once, and
        // boostTut still gets its TryShowTutorial call afterwards.
        if(!fishTut.WantShowFishTutorial(curLvl) && !shellTut.WantShowShellTutorial(curLvl)) {
            SendTutorialCompleteEvent();
        }
        fishTut.TryShowNewFishTutorial(curLvl);
        shellTut.TryShowNewShellTutorial(curLvl);
        boostTut.TryShowTutorial(curLvl);
    }
    private void SendTutorialCompleteEvent() {
        r.boosterHub.trayAnimation.Show();
        if (OnTutorialOver != null) {
            OnTutorialOver();
        }
    }
    private bool WantToShowTutorial() {
        if (HasFinished) { return false; }
        SetRefs();
        int curLvl = r.levelLoader.CurrentLevelNumber;
        // Any one of the three wanting a tutorial is enough. Once HasFinished is set, this returns
        // false without asking them.
        return fishTut.WantShowFishTutorial(curLvl) || shellTut.WantShowShellTutorial(curLvl) || boostTut.WantShowBoosterTutorial(curLvl);
    }
    public bool WaitingForTutorialToStart() {
        if (HasFinished) { return false; }
        // True when a tutorial is wanted for this level but the panel is not yet active.
        return WantToShowTutorial() && !TutorialIsShowing();
    }
    public bool WaitingForTutorialToComplete() {
        if (HasFinished) { return false; }
        // An active panel counts as waiting even if no component still wants a tutorial.
        return WantToShowTutorial() || TutorialIsShowing();
    }
    public void TryCompleteTutorial() {
        SetRefs();
        // Same test as TutorialIsShowing, but after SetRefs, so it is safe to call before anything
        // else has run.
        if (panelRectRT.gameObject.activeInHierarchy) {
            HideAndEndTutorial();
        }
    }
    public void HideAndEndTutorial() {
        // HasFinished is set before the showing check. Even when nothing is on screen, later
        // MoveMade and waiting queries return false, but the event is raised only if the panel was
        // active.
        HasFinished = true;
        if (!TutorialIsShowing()) { return; }
        HideTutorial();
        DropLiftedTiles();
        HideHandAndArrow();
        if (fishAnimator.gameObject.activeInHierarchy) {
            // Exit is only triggered from the idle state. A fish still entering or waiting is left
            // to its animator.
            if (fishAnimator.GetCurrentAnimatorStateInfo(0).IsName("tutorialFishIdle")) {
                fishAnimator.SetTrigger("Exit");
            }
        }
        SendTutorialCompleteEvent();
    }
    public void SetPanelAndFishAnchoredPosition(Vector2 pos) {           
        panelRectRT.anchoredPosition = pos;
        tutorialFishRT.anchoredPosition = pos;
    }
    public void ShowArrowAtWorldPosition(Vector3 pos, bool upOrient) {
        if (upOrient) { SetArrowOrientUp(); } else { SetArrowOrientDown(); }
        tutorialArrowT.gameObject.SetActive(true);
        // Takes x and y from the world position and keeps the arrow's own z.
        tutorialArrowT.position = new Vector3(pos.x, pos.y, tutorialArrowT.position.z);
        HideHand();
    }
    public void UpdateText(string newText) {
        tutorialText.text = newText;
    }
    public void ShowContinueButton() {
        buttonShelfGO.SetActive(true);
        buttonGO.SetActive(true);
    }
    public void HideContinueButton() {
        buttonShelfGO.SetActive(false);
        buttonGO.SetActive(false);
    }
    public void HideHandAndArrow() {
        HideHand();
        HideArrow();
    }
    public void ShowHandAtAnchoredPos(Vector2 pos) {
        tutorialHandRT.anchoredPosition = pos;
        tutorialHandRT.gameObject.SetActive(true);
        HideArrow();
    }
    public void ShowHandAtWorldPos(Vector3 pos) {
        tutorialHandRT.position = new Vector3(pos.x, pos.y, tutorialHandRT.position.z);
        tutorialHandRT.gameObject.SetActive(true);
        HideArrow();
    }
    public void DropLiftedTiles() {
        TileAnimation a;
        foreach (GameObject tile in tilesToLift) {
            if (tile) {      // needed cuz some levels may be missing a fish shepherded at Start
                a = tile.GetComponent<TileAnimation>();
                if (a) { a.MoveToDefaultZPos(); }
            }
        }
    }
    public bool IsTutorialLevel(int level) {
        SetRefs();
        // Level 3, for example, is a tutorial level through the fixed 2–5 range, even when no goal
        // type or booster starts there.
        foreach (GoalType type in r.goalTypes.AllTutorialGoalTypes) {
            if (r.levelGoals.FirstLevelWithGoalType(type) == level) {
                return true;
            }
        }     // check each info goal type, if level is within one, return true
        foreach (BoosterToggle boost in r.boosterHub.boosters) {
            if (level == boost.BoostType().UnlockedAtLevel) { return true; }
        }       // return true if level is a booster unlock level
        if (level >= 2 && level <= 5) { return true; }     // shuffle-bomb
        return false;
    }
    private void HideHand() {
        tutorialHandRT.gameObject.SetActive(false);
    }
    public bool TryLiftTiles() {
        // An empty list ends the tutorial and returns false. So does any destroyed entry, but
        // tiles before that entry have already been lifted by 0.2. They are lowered again only if
        // HideAndEndTutorial finds the panel showing.
        if (tilesToLift.Count == 0) {
            HideAndEndTutorial();
            return false;
        }
        foreach (GameObject go in tilesToLift) {
            if (go == null) {
                HideAndEndTutorial();
                return false;
            } else { go.transform.position = LayoutUtil.LiftedPos(go.transform.position, 0.2f); }
        }
        return true;
    }
    private void HideArrow() {
        tutorialArrowT.gameObject.SetActive(false);
    }
    private void SetArrowOrientDown() {
        tutorialArrowT.localRotation = Quaternion.identity;
    }
    private void SetArrowOrientUp() {
        // A 180-degree turn about z flips the arrow relative to the identity rotation used for the
        // down orientation.
        tutorialArrowT.localRotation = Quaternion.Euler(0f, 0f, 180f);
    }
    private bool TutorialIsShowing() {
        // Every showing check in the class funnels through the panel's active state. The hand,
        // arrow and fish do not count.
        return panelRectRT.gameObject.activeInHierarchy; 
    }
}
