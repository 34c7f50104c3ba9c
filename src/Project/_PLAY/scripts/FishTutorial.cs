/*
 * Runs a two-step fish tutorial for levels 2 to 5 through the shared lvTuts object.
 * TryShowNewFishTutorial moves the panel down and calls TryShowNextStep, which acts on
 * lvTuts.step. On step 1 it lifts the level's first tap list and points the hand. On step 2 it
 * drops the lifted tiles and, one second later, invokes a per-level method by name that lifts the
 * second tap list. Level 5 ends once step reaches 2; other levels end at step 3.
 */
using UnityEngine;

public class FishTutorial : MonoBehaviour {

    private GlobalRefs r;

    GoalType goalType = null;

    private GameObject buttonGO;
    private GameObject buttonShelfGO;

    private void SetRefs() {
        if (!r) r = Util.GlobalRefs();
    }

    /// <summary>
    /// True only for levels 2 to 5 inclusive; for example 1 and 6 both return false.
    /// </summary>
    public bool WantShowFishTutorial(int levelNumber) {
        if (levelNumber < 2) return false;
        if (levelNumber > 5) return false;
        return true;
    }

    public void TryShowNewFishTutorial(int levelNumber) {
        SetRefs();
        if (WantShowFishTutorial(levelNumber)) {
            ShowNewFishTutorial(levelNumber);
        }
    }

    private void ShowNewFishTutorial(int levelNumber) {
        r.lvTuts.SetPanelAndFishAnchoredPosition(Vector2.down * 300f);
        TryShowNextStep();
    }

    public void TryShowNextStep() {
        int levelNumber = r.levelLoader.CurrentLevelNumber;
        // Level 5 has no second step, so it ends as soon as step reaches 2; CancelInvoke drops any
        // pending step 2 method.
        if (levelNumber == 5 && r.lvTuts.step >= 2) {
            r.lvTuts.HideAndEndTutorial(); CancelInvoke();
        }
        else if(r.lvTuts.step == 3) {
            r.lvTuts.HideAndEndTutorial(); CancelInvoke();
        }
        else if (levelNumber >= 2 && levelNumber <= 5)   {
            ShowNextStep(levelNumber);
        }
    }

    /// <summary>
    /// Step values other than 1 and 2 do nothing here.
    /// </summary>
    private void ShowNextStep(int levelNumber) {
        if (r.lvTuts.step == 1) {
            r.lvTuts.tilesToLift = TutorialData.Step1TapList(levelNumber);
            int handIndex = TutorialData.Level(levelNumber).HandTargetIndex;
            Vector3 handPos = r.lvTuts.tilesToLift[handIndex].transform.position;
            DoStepOneActions(TutorialData.Level(levelNumber).Step1Text, handPos); 
        }
        
        else if (r.lvTuts.step == 2) {
            r.lvTuts.DropLiftedTiles();
            r.lvTuts.HideHandAndArrow();
            r.lvTuts.HideTutorial();
            // Step2Method is a method name resolved by Invoke on this component; the names defined
            // here are Level2Step2, Level3Step2 and Level4Step2.
            Invoke(TutorialData.Level(levelNumber).Step2Method, 1f);
        }
    }

    private void DoStepOneActions(string text, Vector3 handPos) {
        // The text, hand and StepWasCompleted only happen when TryLiftTiles succeeds; otherwise
        // the step is left unchanged.
        if (r.lvTuts.TryLiftTiles()) {
            r.lvTuts.UpdateText(text);
            r.lvTuts.ShowHandAtWorldPos(handPos);
            r.lvTuts.HideContinueButton();
            r.lvTuts.ShowTutorial();
            r.lvTuts.StepWasCompleted();
        }
    }

    private void Level2Step2() {
        DoStepTwoActions(2);
    }

    private void Level3Step2() {
        DoStepTwoActions(3);
    }

    private void Level4Step2() {
        DoStepTwoActions(4);
    }

    private void DoStepTwoActions(int levelNumber) {    
        r.lvTuts.tilesToLift = TutorialData.Step2TapList(levelNumber);
        // If lifting fails, any pending invokes are cancelled instead of showing the step.
        if (r.lvTuts.TryLiftTiles()) { 
            r.lvTuts.UpdateText(TutorialData.Level(levelNumber).Step2Text);
            // The hand points at the first tile of the step 2 list and is skipped when that slot
            // is null.
            if (r.lvTuts.tilesToLift[0] != null) r.lvTuts.ShowHandAtWorldPos(r.lvTuts.tilesToLift[0].transform.position);
            r.lvTuts.ShowTutorial();
            r.lvTuts.StepWasCompleted();
        }
        else CancelInvoke();
    }

}
