/*
 * Decides whether a level opens with a shell tutorial and runs it through the shared lvTuts
 * helper. Level 1 gets a two-step matching walkthrough. Any other level gets a tutorial only if it
 * is the first level holding one of the tutorial goal types; in that case the tiles of that goal
 * are lifted and its description is shown. Both public entry points call SetRefs before touching
 * r, but TryShowNextStep does not, so it relies on one of them having run first. The step counter
 * lives in lvTuts and moves forward through StepWasCompleted.
 */
using UnityEngine;

public class ShellTutorial : MonoBehaviour
{
    GlobalRefs r;

    void SetRefs()
    {
        if (!r) r = Util.GlobalRefs();
    }

    /// <summary>
    /// Returns true for the same level numbers that TryShowNewShellTutorial acts on, so the two
    /// checks must be kept in step.
    /// </summary>
    public bool WantShowShellTutorial(int levelNumber)
    {
        SetRefs();

        if (levelNumber == 1) return true;

        foreach(var goalType in r.goalTypes.AllTutorialGoalTypes)
        {
            if (r.levelGoals.FirstLevelWithGoalType(goalType) == levelNumber)
            {
                return true;
            }
        }
        return false;
    }

    public void TryShowNewShellTutorial(int levelNumber)
    {
        SetRefs();
        if (levelNumber == 1)
        {
            ShowMatchingTutorial();
            return;
        }

        foreach (var goalType in r.goalTypes.AllTutorialGoalTypes)
        {
            if (r.levelGoals.FirstLevelWithGoalType(goalType) == levelNumber)
            {
                ShowNewShellTutorial(goalType, false);
                // The first matching goal type wins, so if two tutorial goal types share a first
                // level, only the earlier one in AllTutorialGoalTypes is shown.
                break;
            }
        }
    }

    /// <summary>
    /// Set by ShowNewShellTutorial and read by LiftAllGoalTiles, so it must be assigned before that
    /// call.
    /// </summary>
    GoalType goalTypeToLift;
    void ShowNewShellTutorial(GoalType goalT, bool forced)
    {
        // Baby fish goals lift nest tiles instead, for example BabyFishColorful lifts
        // NestColorful. The text and panel position still come from goalT.
        if (goalT == r.goalTypes.BabyFish)
        {
            goalTypeToLift = r.goalTypes.Nest;
        }
        else if (goalT == r.goalTypes.BabyFishColorful)
        {
            goalTypeToLift = r.goalTypes.NestColorful;
        }
        else
        {
            goalTypeToLift = goalT;
        }

        r.lvTuts.ShowContinueButton();
        r.lvTuts.HideHandAndArrow();

        // If no tiles can be lifted, the panel is never shown, although the continue button and
        // hand changes above have already been applied.
        if (LiftAllGoalTiles())
        {
            r.lvTuts.UpdateText(goalT.Description);
            r.lvTuts.SetPanelAndFishAnchoredPosition((Vector2)goalT.TutorialPos);
            r.lvTuts.ShowTutorial();
        }
    }

    public void TryShowNextStep()
    {
        // Only level 1 has more than one step. Step 2 shows the second matching panel, step 3 or
        // above ends the tutorial, and other levels do nothing here.
        if (r.levelLoader.CurrentLevelNumber == 1)
        {
            if (r.lvTuts.step == 2)
            {
                ShowMatchingTutorial();
            }
            else if (r.lvTuts.step >= 3)
            {
                r.lvTuts.HideAndEndTutorial();
            }
        }
    }

    void ShowMatchingTutorial()
    {
        // Step 1 lifts two tiles, points at the first one and hides the continue button so the
        // player must tap; the step only advances if the lift succeeded. Step 2 drops the tiles
        // and points at the HUD goal display. ShowTutorial runs for either step.
        if (r.lvTuts.step == 1)
        {
            r.lvTuts.tilesToLift = TutorialData.TwoRedLevelOneTiles();
            if (r.lvTuts.TryLiftTiles())
            {
                r.lvTuts.SetPanelAndFishAnchoredPosition(Vector2.down*300);
                r.lvTuts.ShowArrowAtWorldPosition(r.lvTuts.tilesToLift[0].transform.position, false);
                r.lvTuts.UpdateText("Tap on 2 or more matched shells to collect them!");
                r.lvTuts.HideContinueButton();
                r.lvTuts.StepWasCompleted();
            }
        }
        else if (r.lvTuts.step == 2)
        {
            r.lvTuts.ShowArrowAtWorldPosition(r.lvHudGoalDisplay.transform.position, true);
            r.lvTuts.DropLiftedTiles();
            r.lvTuts.SetPanelAndFishAnchoredPosition(Vector2.zero);
            r.lvTuts.UpdateText("Collect the remaining shells until the goal " +
                                "is complete!");
            r.lvTuts.ShowContinueButton();
        }

        r.lvTuts.ShowTutorial();
    }

    bool LiftAllGoalTiles()
    {
      r.lvTuts.tilesToLift = TileUtil.AllTilesOfGoalType(goalTypeToLift);
      return r.lvTuts.TryLiftTiles();
    }
}
