/*
 * Counts a timer down each frame and, when it expires while the levels view is showing and no
 * tutorial is pending, offers a matchable hint or else a booster hint. Level start and every move
 * reset the timer, to a shorter delay when the mascot is worried.
 */
using UnityEngine;

public class HintManager : MonoBehaviour {

    private GlobalRefs r;

    /// <summary>
    /// Starts high so no hint appears before a level start or move sets a real delay.
    /// </summary>
    float hintTimer = 1000f;
    float hintDelay = 10f;
    float worriedHintDelay = 2.5f;

    void Awake () {
        r = Util.GlobalRefs();
    }

    void OnEnable() {
        LevelLoader.OnStarted += TryShowHintAfterDelay;
        MovesManager.OnMoved += TryShowHintAfterDelay;
    }

    void OnDisable() {
        LevelLoader.OnStarted -= TryShowHintAfterDelay;
        MovesManager.OnMoved -= TryShowHintAfterDelay;
    }

    private void TryShowHintAfterDelay () {
        hintTimer = r.movesMG.MascotIsGettingWorried() ? worriedHintDelay : hintDelay;
    }

    void Update () {
        hintTimer -= Time.deltaTime;
        if (hintTimer <= 0f) {
            // Resets even when no hint is shown, so the check repeats every ten seconds.
            hintTimer = hintDelay;
            if (r.sceneMG.LevelsViewIsShowing() && !r.lvTuts.WaitingForTutorialToComplete()) TryShowAHint();
        }
    }

    private void TryShowAHint() {       
        if (r.matchableMG.AMatchableGoalThatCanBeMatched()) r.matchableMG.TryShowMatchableHint();
        else r.boosterHints.TryShowExtantBoosterHint();                                           
    }

    /// <summary>
    /// Adds to the remaining time: 3 seconds left plus Wait(5) gives 8.
    /// </summary>
    public void Wait(float seconds) {
        hintTimer += seconds;
    }

}
