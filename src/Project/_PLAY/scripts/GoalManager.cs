/*
 * Holds the current level's goal counts and random drops, and keeps the HUD and the win check in
 * step as goals are collected. LoadGoalsForLevel builds the goal list, leaving out goals whose
 * numLeft is -1. It then shows the goals and sets the random drops and mermaid grouping.
 * GoalCollected lowers a goal's count, refreshes the HUD and asks WinLose whether the level is
 * complete. The query methods read the goal list through the goal manager in the global refs.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GoalManager : MonoBehaviour {

    public List<GoalItemType> goalItems                                 = new List<GoalItemType>();
    [NonSerialized]	
    public List<GoalItemType> randomDrops                               = new List<GoalItemType>();
    public List<ColorType> dropOnlyColumns;
    public bool mermaidsAreGrouped;

    private GlobalRefs r;

    void Awake() {
		CheckRefs();     
    }

    private void CheckRefs() {
        if (!r) r = Util.GlobalRefs();
    }

    /// <summary>
    /// Searches the HUD display's own goal items, not the list held here.
    /// </summary>
    public GoalItemType UIGoalItem(GoalType goalType) {
        return r.lvHudGoalDisplay.goalItems.Find(GoalItem => GoalItem.goalType == goalType);
        
    }

    public void LoadGoalsForLevel(int levelNumber) {
        CheckRefs(); 
        LevelDataType data = r.levelLoader.GoalsForLevelNumber(levelNumber);
        BuildGoalItemsList(data.goals);
        r.lvHudGoalDisplay.ShowCurrentGoals(false);
        UpdateRandomDropsList(data.randomDrops);
        mermaidsAreGrouped = data.MermaidsAreGrouped;
    }

    private void UpdateRandomDropsList(GoalItemType [] dropsArray) {
        if (dropsArray != null) {
            // Building a new list from the array means adding or removing drops here does not
            // change the level data array; a null array empties the list.
            randomDrops = new List<GoalItemType>(dropsArray);
        }
        else randomDrops.Clear();
    }

    private void BuildGoalItemsList(GoalItemType [] goals) {
        goalItems.Clear();
        foreach (GoalItemType goalItem in goals) {
            GoalItemType itemCopy = new GoalItemType(goalItem);
            // Goals with numLeft of -1 are left out entirely, so they are neither tracked nor
            // counted.
            if (goalItem.numLeft != -1) goalItems.Add(itemCopy);
        }
    }

    public void DebugSetAllGoalsComplete() {
        foreach (GoalItemType goalItem in goalItems) {
            goalItem.numLeft = 0;
        }
        r.lvHudGoalDisplay.UpdateGoalStatus(false);
    }

    public void GoalCollected(GoalType goalType) {
        int index = goalItems.FindIndex( GoalItem => GoalItem.goalType == goalType );
        // Collecting something that is not a level goal changes nothing and triggers no HUD update
        // or win check.
        if (index == -1) return;                // the goal may be on the board but not required
        // The count stops at zero, so extra collections of a finished goal do not push it lower.
        if (goalItems[index].numLeft > 0) {     //  can be -1 because of the drop hack below
            goalItems[index].numLeft--;          
        }
        //HACK for when goal will not get to zero, if seaweed just count the number left..
        if (goalItems[index].goalType == r.goalTypes.Seaweed) goalItems[index].numLeft = TileUtil.BlockingTilesOfType(r.goalTypes.Seaweed).Count; 
        // The HUD refresh and win check run after the count and the seaweed recount, so both see
        // the final number; for seaweed, numLeft equals the blocking seaweed tiles left on the
        // board, for example 3 tiles gives 3.
        r.lvHudGoalDisplay.UpdateGoalStatus(false);
        r.winLose.CheckLevelComplete();
    }

    public bool IsALevelGoal(GoalType goalType) {
        // This query and the ones below read r.goalMG.goalItems rather than this object's list.
        foreach (GoalItemType it in r.goalMG.goalItems) {
            if (it.goalType == goalType) return true;
        }
        return false;
    }

    public bool IsACompletedGoal(GoalType goalType) {
        foreach (GoalItemType it in r.goalMG.goalItems) {
            // A goal counts as completed at numLeft 0 or below.
            if (it.goalType == goalType && it.numLeft <= 0) return true;
        }
        return false;
    }

    public bool IsCurrentGoal(GoalType goalType) { // yes for a second of time after the goal is complete until the udpate
        foreach (GoalItemType it in r.goalMG.goalItems) {
            if (it.goalType == goalType && it.numLeft > 0) return true;
        }
        return false;
    }

    public int NumberLeft(GoalType goalType) {
        foreach (GoalItemType it in r.goalMG.goalItems) {
            if (it.goalType == goalType) return it.numLeft;
        }
        // A goal missing from the list returns 0, the same as a finished goal.
        return 0;
    }

    /// <summary>
    /// Sums numLeft over the tracked goals; for example counts 3, 0 and 2 give 5.
    /// </summary>
    public int TotalGoalsRemaining() {
       int count = 0;
       foreach (GoalItemType it in goalItems) {
           count += it.numLeft;
       }
       return count;
    }

}
