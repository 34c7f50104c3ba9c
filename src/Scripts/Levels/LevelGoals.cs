/*
 * Builds the game's per-level table and answers one lookup on it. Awake gets the shared
 * GlobalRefs, fixes the level count at 600 and has the goal types prepared. It then fills lvGoals
 * with one LevelDataType for each index from 0 to 600, copies a move count into each entry from
 * Moves.LevelMoves, and finally asks the score component to set its three-star thresholds.
 * InitializeLevels writes each level by pointing the local l at a slot and setting its goals and
 * optional extras through l. FirstLevelWithGoalType scans the finished table for the lowest index
 * that mentions a goal type, with fixed answers for mermaid and prismatic types. The steps in
 * Awake must keep their order, because each one reads what an earlier one set up.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the level table and the first-level lookup. numLevels and lvGoals override members of
/// LevelGoalsType, so code that holds this object as the base type reads the array filled here.
/// </summary>
public class LevelGoals : LevelGoalsType {
    /// <summary>
    /// Shared references taken from Util.GlobalRefs() at the start of Awake. InitializeLevels and
    /// FirstLevelWithGoalType both read r.goalTypes, so neither may run before Awake has assigned
    /// this field.
    /// </summary>
    GlobalRefs r;

	/// <summary>
	/// The constructor sets nothing. Until Awake runs, r is unset, lvGoals is unset and numLevels
	/// has its default value.
	/// </summary>
	public LevelGoals() {
    	
    }
    /// <summary>
    /// Highest level index. Awake sets it to 600, and InitializeLevels sizes lvGoals to numLevels +
    /// 1, so index 0 and index numLevels are both valid slots.
    /// </summary>
    public override int numLevels { get; set; }
    /// <summary>
    /// One LevelDataType per index. After InitializeLevels, Length is numLevels + 1, which is 601
    /// with the value Awake sets. AssignMoveCounts and FirstLevelWithGoalType both loop over this
    /// Length.
    /// </summary>
    public override LevelDataType[] lvGoals { get; set; }

    /// <summary>
    /// Setup runs in a fixed order. References come first, then the count that sizes the array,
    /// then goal types, then the table, then move counts that need the table, then scoring.
    /// </summary>
    void Awake() {
        // Must come first: every later step in Awake reaches goal types or the score component
        // through r.
        r = Util.GlobalRefs();
        // Must be set before InitializeLevels, which sizes the array from it. Left at 0, the array
        // would hold one slot, and the first block that writes lvGoals[1] would throw
        // IndexOutOfRangeException.
        numLevels = 600;
        // Runs before InitializeLevels, which reads dozens of members of r.goalTypes while
        // building every entry. If this call ran later, the table would hold whatever those
        // members contained before it.
        r.goalTypes.InitializeGoalTypes();
        // Creates lvGoals. AssignMoveCounts below reads lvGoals.Length, so if the two calls were
        // swapped it would hit a null array.
        InitializeLevels();
        // Runs after the table exists and writes a move count into each entry that
        // InitializeLevels just created.
        AssignMoveCounts();
        // Runs last, once the table and its move counts are in place.
        r.score.SetPointsForThreeStars();
    }

    /// <summary>
    /// Returns the lowest lvGoals index whose goals or randomDrops list goalT, or 0 if none does.
    /// Mermaid and prismatic types get fixed answers before any scan. Examples traced against the
    /// table below: Clamshell returns 9, Bubble 16 and BottleMessageSealed 473.
    /// </summary>
    public int FirstLevelWithGoalType(GoalType goalT) {
        // Tested before the general mermaid check, so AnyMermaid always gets 6 even if
        // GoalTypeIsMermaid would also accept it. The 6 is written here, not read from the table,
        // so reordering levels leaves it unchanged.
        if (goalT == r.goalTypes.AnyMermaid) {
            return 6;
        }
        // Any type this predicate accepts returns 0 at once, without the scan. Its answer
        // therefore does not follow edits to the table.
        if (r.goalTypes.GoalTypeIsMermaid(goalT)) {
            return 0;
        }
        // Fixed answer for AnyPrismatic. It matches the current table, whose first AnyPrismatic
        // randomDrops entry is at index 136, but it will not move if that entry does.
        if (goalT == r.goalTypes.AnyPrismatic) {
            return 136;
        }
        // Types this predicate accepts return 0 without scanning, as the mermaid types do above.
        if (r.goalTypes.GoalTypeIsPrismatic(goalT)) {
            return 0;
        }
        // Linear scan from index 0 upward. The first hit wins, and within one level goals are
        // checked before randomDrops. columnOverrides and dropIfLessThanColumns are never
        // searched, so a type that appears only there falls through to the final return 0.
        for (int i = 0; i < lvGoals.Length; i++) {
            LevelDataType lD = lvGoals[i];
            // goals is iterated with no null check, so every slot must have goals assigned before
            // this runs; InitializeLevels writes goals for each index it touches. Only goalType is
            // compared. A count of -1, such as the Seaweed entry at index 46, still matches.
            foreach (GoalItemType g in lD.goals) {
                if (g.goalType == goalT)
                    return i;
            }
            // Levels whose block never sets randomDrops are skipped here when the field is null.
            // Such levels can only match through goals.
            if (lD.randomDrops == null)
                continue;
            // Reached only after goals had no match at this index. SandDollarQuarter is found this
            // way at index 181, where it sits only in randomDrops.
            foreach (GoalItemType g in lD.randomDrops) {
                if (g.goalType == goalT)
                    return i;
            }
        }
        // Fallback when nothing matched. A caller cannot tell it apart from a real match at index
        // 0: both a type found first in level 0 and a type absent from the table return 0.
        return 0;
    }

    /// <summary>
    /// Copies Moves.LevelMoves[i] into lvGoals[i].moves for every slot. It must run after
    /// InitializeLevels, and again after any later call to it, because that call replaces every
    /// entry.
    /// </summary>
    void AssignMoveCounts() {
        // The expected length is numLevels + 1, which is 601 here. A mismatch only logs a warning;
        // execution goes on into the loop.
        if (Moves.LevelMoves.Length != numLevels + 1)
            Debug.LogWarning("levelMoves.Length wrong");
        // The loop is bounded by lvGoals.Length, not by LevelMoves. Extra LevelMoves entries are
        // never read, and a shorter LevelMoves throws IndexOutOfRangeException when i reaches its
        // Length.
        for (int i = 0; i < lvGoals.Length; i++)
            lvGoals[i].moves = Moves.LevelMoves[i];
    }

    /// <summary>
    /// Rebuilds the whole table. Each call allocates a fresh array of fresh entries, so any moves
    /// written earlier by AssignMoveCounts are lost until that method runs again. It reads
    /// r.goalTypes throughout, so r must already be set.
    /// </summary>
    public void InitializeLevels() {
        // Sized numLevels + 1 so that index numLevels exists. The last block below writes index
        // 600 and needs numLevels to be at least 600.
        lvGoals = new LevelDataType[numLevels + 1];
        // Fills every slot with a new LevelDataType before any block reads it, so each l =
        // lvGoals[i] below gets an existing entry. A slot that no block touches keeps the new
        // entry's default fields.
        for (int i = 0; i < lvGoals.Length; i++)
            lvGoals[i] = new LevelDataType();
        // Cursor for the blocks below. Each l = lvGoals[i] moves it, and every l.field write until
        // the next move goes to that slot, whatever the indentation.
        LevelDataType l;

        // Index 0: a single Mermaid1 goal of 3. Like indices 1 to 3 it sets only goals, so
        // randomDrops and the colour arrays keep their defaults from the new LevelDataType.
        l = lvGoals[ 0];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 3)};
        // Index 1 is the first to list Blue and Red, so FirstLevelWithGoalType returns 1 for
        // either. Blue is compared first, but both items are in the same goals array and give the
        // same index.
        l = lvGoals[ 1];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Blue, 10),
                                                        new GoalItemType(r.goalTypes.Red, 4)};
        // Index 2 is the first entry with Yellow, so the scan returns 2 for Yellow. Blue was
        // already found at index 1.
        l = lvGoals[ 2];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Blue, 7),
                                                        new GoalItemType(r.goalTypes.Yellow, 12)};
        // Index 3 brings Green, the fourth plain colour goal, so a lookup for Green stops here at
        // 3.
        l = lvGoals[ 3];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Blue, 4),
                                                        new GoalItemType(r.goalTypes.Green, 20)};
        // Index 4 adds Purple, making FirstLevelWithGoalType(Purple) return 4. It is also the
        // first block to set unColors.
        l = lvGoals[ 4];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Yellow, 12),
                                                        new GoalItemType(r.goalTypes.Green, 12),
                                                        new GoalItemType(r.goalTypes.Purple, 25)};
                        // Written through l, which still points at lvGoals[4]. The deep
                        // indentation only lines it up under the goals; the next l = moves the
                        // cursor to index 5.
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 5 repeats the Green, Yellow and Purple goal types of index 4 with larger counts.
        // It has its own new arrays, so editing one level's arrays never changes the other's.
        l = lvGoals[ 5];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Green, 10),
                                                        new GoalItemType(r.goalTypes.Yellow, 35),
                                                        new GoalItemType(r.goalTypes.Purple, 35)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 6 lists Mermaid2 and Mermaid4. FirstLevelWithGoalType's fixed 6 for AnyMermaid is
        // not computed from this entry.
        l = lvGoals[ 6];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid4, 1)};
        // Index 7 lists three mermaid types, each with count 1, and is the first block whose
        // unColors holds two colours.
        l = lvGoals[ 7];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 8 lists four mermaid types, each with count 1, and is the first entry in the table
        // whose goals include Mermaid5.
        l = lvGoals[ 8];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 9 is the first to list Clamshell, so a scan for Clamshell stops here. Later
        // Clamshell goals and drops, such as those at indices 15 and 600, never change that
        // answer.
        l = lvGoals[ 9];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 36)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 10 pairs Clamshell with Red. Both were already found earlier (Red at 1, Clamshell
        // at 9), so this entry moves no search result.
        l = lvGoals[10];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 25),
                                                        new GoalItemType(r.goalTypes.Red, 16)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 11 has three goals. Its unColors array is separate from the one built for index
        // 10, even though the contents are equal.
        l = lvGoals[11];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 36),
                                                         new GoalItemType(r.goalTypes.Yellow, 30),
                                                         new GoalItemType(r.goalTypes.Green, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 12 carries four goals, the most any block has written so far.
        l = lvGoals[12];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 36),
                                                         new GoalItemType(r.goalTypes.Yellow, 30),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Green, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 13 lists mermaids in the order Mermaid4, Mermaid3, Mermaid2. The search compares
        // types, not positions, so the order does not change any FirstLevelWithGoalType answer.
        l = lvGoals[13];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 14 has two mermaid goals and two unColors entries.
        l = lvGoals[14];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 15 is the first block to pass the three-argument GoalItemType form, with true as
        // the third value, and the first to set randomDrops.
        l = lvGoals[15];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 15, true),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Blue, 30),
                                                         new GoalItemType(r.goalTypes.Green, 30)};
                        // The float literal .15f selects the float overload of GoalItemType,
                        // unlike the whole-number counts in goals. Clamshell also sits in this
                        // level's goals, and the scan stops at index 9 anyway.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .15f) };
                        // unColors for index 15; the cursor is still on that slot after the
                        // randomDrops line above.
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 16 is the first to list Bubble, so FirstLevelWithGoalType(Bubble) returns 16. It
        // sets only goals.
        l = lvGoals[16];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 25)};
        // Indices 17 and 18 both list Bubble 40 with Orange in unColors. Each block still builds
        // its own arrays.
        l = lvGoals[17];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[18];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 19 pairs a Bubble goal with a Clamshell drop of .1f. Clamshell was found at index
        // 9, so the drop does not affect the search.
        l = lvGoals[19];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .1f) };
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 20 passes true as the third argument for all four mermaid goals and sets
        // MermaidsAreGrouped to true below.
        l = lvGoals[20];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1, true),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1, true),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1, true),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1, true)};
                        // The level-wide flag is set separately from the per-item true values
                        // above; the code ties them only by placing both in this block.
                        l.MermaidsAreGrouped = true;
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 21 lists three mermaid types with count 2 and the third argument true, and groups
        // them again.
        l = lvGoals[21];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2, true),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 2, true),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 2, true)};
                        l.MermaidsAreGrouped = true;
                        // The same three mermaid types go into randomDrops with .01f each. Within
                        // this level, goals are checked before randomDrops, so for these types the
                        // goals entry is the one a scan meets first.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid1, .01f),
                                                                new GoalItemType(r.goalTypes.Mermaid2, .01f),
                                                                new GoalItemType(r.goalTypes.Mermaid3, .01f)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 22 is a single Bubble goal of 39.
        l = lvGoals[22];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 39)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 23 is the first to list Barnacle, so the search returns 23 for it. Its unColors
        // holds Red only, where the blocks before it used Orange and Purple.
        l = lvGoals[23];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 35)};
                        l.unColors = new ColorType[]{Colors.Red};
        // Index 24 combines Barnacle with two colour goals. Blue and Yellow were found long
        // before, so no search answer moves.
        l = lvGoals[24];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 30),
                                                         new GoalItemType(r.goalTypes.Yellow, 20),
                                                         new GoalItemType(r.goalTypes.Blue, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 25 has four goals, one of them Barnacle.
        l = lvGoals[25];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 30),
                                                         new GoalItemType(r.goalTypes.Yellow, 25),
                                                         new GoalItemType(r.goalTypes.Red, 25),
                                                         new GoalItemType(r.goalTypes.Green, 25)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 26 and 27 are Bubble-only levels, with two unColors entries and one
        // respectively.
        l = lvGoals[26];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 43)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        l = lvGoals[27];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 32)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 28 is Barnacle 24 alone.
        l = lvGoals[28];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 29 passes true as the third argument, as index 20 does, but the block below sets
        // MermaidsAreGrouped to false.
        l = lvGoals[29];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2, true),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 2, true)};
                        // Set to false here, and again at indices 30 and 38, while the items above
                        // still pass true. The two values are independent fields.
                        l.MermaidsAreGrouped = false;
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 30 lists two mermaid types with count 3 each and the third argument true.
        l = lvGoals[30];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 3, true),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 3, true)};
                        l.MermaidsAreGrouped = false;
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 31 is the first to list Trap, so FirstLevelWithGoalType(Trap) returns 31. Its
        // unColors holds Purple only.
        l = lvGoals[31];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Trap, 14)};
                        l.unColors = new ColorType[]{Colors.Purple};
        // Index 32 is the first to list r.goalTypes.Orange, so the search returns 32 for that goal
        // type. Colors.Orange in unColors elsewhere is a different member of a different type and
        // plays no part in the search.
        l = lvGoals[32];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Trap, 9),
                                                         new GoalItemType(r.goalTypes.Orange, 30)};
                        l.unColors = new ColorType[]{Colors.Yellow};
        // Index 33 has three goals: Trap plus two colours already found earlier.
        l = lvGoals[33];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Trap, 10),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Blue, 30)};
                        l.unColors = new ColorType[]{Colors.Yellow};
        // Indices 34 and 35 are Bubble-only levels, each with Orange in unColors.
        l = lvGoals[34];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[35];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 14)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 36 lists four mermaid types with count 1 and the two-argument form, and it does
        // not set MermaidsAreGrouped.
        l = lvGoals[36];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 37 repeats three of the types from index 36 with the same count of 1.
        l = lvGoals[37];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 38 sets MermaidsAreGrouped to false, as indices 29 and 30 do.
        l = lvGoals[38];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2, true),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 2, true)};
                        l.MermaidsAreGrouped = false;
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 39 combines Barnacle with three colour goals.
        l = lvGoals[39];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 21),
                                                         new GoalItemType(r.goalTypes.Yellow, 18),
                                                         new GoalItemType(r.goalTypes.Red, 18),
                                                         new GoalItemType(r.goalTypes.Blue, 18)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 40 is similar to index 39 but uses Green in place of Blue and lower counts.
        l = lvGoals[40];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 18),
                                                         new GoalItemType(r.goalTypes.Yellow, 15),
                                                         new GoalItemType(r.goalTypes.Red, 15),
                                                         new GoalItemType(r.goalTypes.Green, 15)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 41 and 42 are Bubble-only, with counts of 24 and 8.
        l = lvGoals[41];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        l = lvGoals[42];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 8)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 43 combines Trap with three colour goals.
        l = lvGoals[43];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Trap, 10),
                                                         new GoalItemType(r.goalTypes.Yellow, 20),
                                                         new GoalItemType(r.goalTypes.Red, 20),
                                                         new GoalItemType(r.goalTypes.Blue, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 44 is another Barnacle level with three colour goals.
        l = lvGoals[44];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 21),
                                                         new GoalItemType(r.goalTypes.Yellow, 25),
                                                         new GoalItemType(r.goalTypes.Red, 25),
                                                         new GoalItemType(r.goalTypes.Blue, 25)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 45 is the third block to set MermaidsAreGrouped to true. Its four goals all pass
        // true.
        l = lvGoals[45];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1, true),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1, true),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1, true),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1, true)};
                        l.MermaidsAreGrouped = true;
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};


        // Index 46 is the first to list Seaweed, with a count of -1, so
        // FirstLevelWithGoalType(Seaweed) returns 46. The positive Seaweed counts from index 481
        // on never become the answer.
        l = lvGoals[46];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Blue, 30),
                                                         new GoalItemType(r.goalTypes.Seaweed, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 47 sets no unColors, so that field keeps the default of its fresh entry.
        l = lvGoals[47];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 14),
                                                         new GoalItemType(r.goalTypes.Yellow, 20)};
        // Index 48 is a single Barnacle goal and also leaves unColors at its default.
        l = lvGoals[48];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 15)};
        // Index 49 pairs Mermaid4 and Mermaid5.
        l = lvGoals[49];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 50 and 51 are Bubble-only, with Orange in unColors.
        l = lvGoals[50];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[51];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 41)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 52 lists four colour goals with equal counts of 24.
        l = lvGoals[52];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Yellow, 24),
                                                         new GoalItemType(r.goalTypes.Red, 24),
                                                         new GoalItemType(r.goalTypes.Green, 24),
                                                         new GoalItemType(r.goalTypes.Purple, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 53 and 54 are mermaid-only levels with count 1 per item.
        l = lvGoals[53];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[54];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 55 is a single Barnacle goal.
        l = lvGoals[55];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 18)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 56 combines Trap with Red and Green.
        l = lvGoals[56];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Trap, 14),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Green, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 57 is Bubble 64 with no extras.
        l = lvGoals[57];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 64)};
        // Index 58 lists four mermaid types, including Mermaid5.
        l = lvGoals[58];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 59 is Bubble 80, the largest Bubble count so far in the table.
        l = lvGoals[59];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 80)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 60 is Barnacle 40 alone.
        l = lvGoals[60];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 40)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 61 is the first to list BarnacleColored. The search compares goalType for
        // equality, so the Barnacle entries before it do not match this type.
        l = lvGoals[61];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 16)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 62 pairs BarnacleColored with Clamshell.
        l = lvGoals[62];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 8),
                                                         new GoalItemType(r.goalTypes.Clamshell, 16)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 63 has three goals and, below it, the first unColorsPreStart in the table.
        l = lvGoals[63];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 36),
                                                         new GoalItemType(r.goalTypes.Yellow, 32),
                                                         new GoalItemType(r.goalTypes.Green, 32)};
                        // unColors for index 63 holds Purple only. The separate unColorsPreStart
                        // on the next line also holds Purple and adds Blue.
                        l.unColors = new ColorType[]{Colors.Purple};
                        // The first unColorsPreStart in the table. It is a separate array from
                        // unColors, so changing either leaves the other as written.
                        l.unColorsPreStart = new ColorType[]{Colors.Purple, Colors.Blue};
        // Indices 64 and 65 each list three mermaid types, each with count 1.
        l = lvGoals[64];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[65];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 66 and 67 are Bubble-only levels.
        l = lvGoals[66];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 16)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        l = lvGoals[67];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 28)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 68 is BarnacleColored 17 alone.
        l = lvGoals[68];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 17)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 69 pairs Barnacle with Clamshell.
        l = lvGoals[69];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 20),
                                                         new GoalItemType(r.goalTypes.Clamshell, 15)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 70 lists three mermaid types.
        l = lvGoals[70];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 71 is Bubble 17 alone.
        l = lvGoals[71];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 17)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 72 pairs Mermaid1 with Mermaid5.
        l = lvGoals[72];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 73 lists BarnacleColored and Barnacle with 9 each. They are distinct GoalType
        // members, so each is counted as its own goal item.
        l = lvGoals[73];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 9),
                                                         new GoalItemType(r.goalTypes.Barnacle, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 74 and 75 are Bubble-only.
        l = lvGoals[74];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 25)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[75];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 9)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 76 writes two GoalItemTypes on the first line. The array still holds five items,
        // the last being Countdown with -1, which makes FirstLevelWithGoalType(Countdown) return
        // 76.
        l = lvGoals[76];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Yellow, 25),                new GoalItemType(r.goalTypes.Red, 25),
                                                         new GoalItemType(r.goalTypes.Blue, 25),
                                                         new GoalItemType(r.goalTypes.Green, 25),
                                                         new GoalItemType(r.goalTypes.Countdown, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        // Countdown also goes into randomDrops at .075f. The goals loop already
                        // matched at index 76, so this entry changes no search result.
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Countdown, .075f)};
                        // The first block to set countdownLoadCount and countdownDropCount, each
                        // to 10. The search never reads either field.
                        l.countdownLoadCount = 10;
                        l.countdownDropCount = 10;
        // Index 77 has Countdown only in randomDrops, not in goals, and sets both countdown
        // counts.
        l = lvGoals[77];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Countdown, .075f)};
                        l.countdownLoadCount = 25;
                        l.countdownDropCount = 12;

        // Index 78 sets countdownLoadCount to 35 with no Countdown entry in goals or randomDrops.
        // The field is simply stored on the entry.
        l = lvGoals[78];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.countdownLoadCount = 35;
        // Index 79 sets no unColors. It has a Countdown drop and sets countdownDropCount but not
        // countdownLoadCount.
        l = lvGoals[79];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 45)};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Countdown, .075f)};
                        l.countdownDropCount = 12;
        // Index 80 sets countdownLoadCount to 25 without any Countdown item.
        l = lvGoals[80];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.countdownLoadCount = 25;
        // Index 81 has Purple as its only unColors entry.
        l = lvGoals[81];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 31)};
                        l.unColors = new ColorType[]{Colors.Purple};
        // Index 82 lists four colour goals of 30 and a Countdown drop with countdownDropCount 15.
        l = lvGoals[82];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Yellow, 30),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Blue, 30),
                                                         new GoalItemType(r.goalTypes.Green, 30)};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Countdown, .075f)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.countdownDropCount = 15;
        // Index 83 sets only countdownLoadCount (40) among the countdown fields.
        l = lvGoals[83];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.countdownLoadCount = 40;
        // Index 84 lists three mermaids and sets countdownLoadCount to 25.
        l = lvGoals[84];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.countdownLoadCount = 25;
        // Index 85 is BarnacleColored 54 with three unColors entries: Red, Orange and Yellow.
        l = lvGoals[85];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 54)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow};

        // Index 86 uses the lowest Countdown drop value in the table, .025f, and sets both
        // countdown counts.
        l = lvGoals[86];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1)};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Countdown, .025f)};
                        l.countdownDropCount = 8;
                        l.countdownLoadCount = 12;
                        l.unColors = new ColorType[]{Colors.Yellow};
        // Index 87 lists three mermaid types with Orange and Yellow in unColors.
        l = lvGoals[87];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow};
        // Index 88 is BarnacleColored 18 alone.
        l = lvGoals[88];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 18)};
                        l.unColors = new ColorType[]{Colors.Yellow};
        // Index 89 combines Barnacle with three colour goals.
        l = lvGoals[89];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 12),
                                                         new GoalItemType(r.goalTypes.Yellow, 18),
                                                         new GoalItemType(r.goalTypes.Blue, 18),
                                                         new GoalItemType(r.goalTypes.Green, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 90 is Bubble 47 alone.
        l = lvGoals[90];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 47)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 91 is the first to list Urchin, so FirstLevelWithGoalType(Urchin) returns 91. The
        // later Urchin drops at indices 198 and 520 never change that.
        l = lvGoals[91];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 92 combines Urchin with three colour goals of 30.
        l = lvGoals[92];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 7),
                                                         new GoalItemType(r.goalTypes.Yellow, 30),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Green, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 93 combines Urchin, Barnacle and two colours.
        l = lvGoals[93];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 9),
                                                         new GoalItemType(r.goalTypes.Barnacle, 21),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Green, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 94 lists four mermaid types, with three unColors entries.
        l = lvGoals[94];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Purple};
        // Index 95 is Bubble 32 with two unColors entries.
        l = lvGoals[95];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 32)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow};
        // Index 96 is the first to list Swordfish, so the search returns 96 for it.
        l = lvGoals[96];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 16),
                                                         new GoalItemType(r.goalTypes.Swordfish, 6)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 97 pairs BarnacleColored with Urchin and sets countdownLoadCount to 28 with no
        // Countdown item.
        l = lvGoals[97];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 12),
                                                         new GoalItemType(r.goalTypes.Urchin, 5)};
                        l.countdownLoadCount = 28;
                        l.unColors = new ColorType[]{Colors.Yellow};
        // Index 98 lists three mermaid types.
        l = lvGoals[98];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 99 is the first to list Puffer, so the search returns 99 for Puffer.
        l = lvGoals[99];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 18),
                                                         new GoalItemType(r.goalTypes.Swordfish, 5),
                                                         new GoalItemType(r.goalTypes.Puffer, 5),
                                                         new GoalItemType(r.goalTypes.Green, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 100 is Bubble 63 alone.
        l = lvGoals[100];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 63)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 101 is the first to list Octopus, so FirstLevelWithGoalType(Octopus) returns 101.
        l = lvGoals[101];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 16),
                                                         new GoalItemType(r.goalTypes.Octopus, 4),
                                                         new GoalItemType(r.goalTypes.Red, 50),
                                                         new GoalItemType(r.goalTypes.Green, 50)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 102 is Urchin 17 alone.
        l = lvGoals[102];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 17)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 103 is a single Mermaid2 goal.
        l = lvGoals[103];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 104 pairs Bubble with Clamshell, with Yellow and Purple in unColors.
        l = lvGoals[104];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 38),
                                                         new GoalItemType(r.goalTypes.Clamshell, 8)};
                        l.unColors = new ColorType[]{Colors.Yellow, Colors.Purple};
        // Index 105 is Bubble 45 alone.
        l = lvGoals[105];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 45)};
                        l.unColors = new ColorType[]{Colors.Yellow, Colors.Purple};
        // Index 106 is the first to list RainbowStar5, so the search returns 106. Index 107 below
        // writes the same values into its own new arrays.
        l = lvGoals[106];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 2)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Same contents as index 106 but separate array objects.
        l = lvGoals[107];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 2)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 108 is the first to list RainbowStar4. It is a different member from RainbowStar5,
        // so the search returns 108 for it, not 106.
        l = lvGoals[108];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 8),
                                                         new GoalItemType(r.goalTypes.RainbowStar4, 2)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 109 pairs Mermaid3 and Mermaid5.
        l = lvGoals[109];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 110 is Bubble 60 alone.
        l = lvGoals[110];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 60)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 111 pairs Clamshell with Blue and Red.
        l = lvGoals[111];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 20),
                                                         new GoalItemType(r.goalTypes.Blue, 20),
                                                         new GoalItemType(r.goalTypes.Red, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 112 lists four mermaid types, including Mermaid5.
        l = lvGoals[112];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 113 pairs Barnacle with one RainbowStar5.
        l = lvGoals[113];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 24),
                                                         new GoalItemType(r.goalTypes.RainbowStar5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 114 pairs Clamshell with Urchin.
        l = lvGoals[114];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 16),
                                                         new GoalItemType(r.goalTypes.Urchin, 20)};
                        l.unColors = new ColorType[]{Colors.Yellow};
        // Index 115 lists three mermaid types.
        l = lvGoals[115];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 116 is Bubble 30 alone.
        l = lvGoals[116];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 117 is RainbowStar5 4 alone.
        l = lvGoals[117];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 4)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 118 pairs Bubble with Barnacle.
        l = lvGoals[118];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 49),
                                                         new GoalItemType(r.goalTypes.Barnacle, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 119 is Bubble 20 alone.
        l = lvGoals[119];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 120 is a single Mermaid5 goal.
        l = lvGoals[120];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 121 is the first to list Teapot, so FirstLevelWithGoalType(Teapot) returns 121.
        // The block sets only goals.
        l = lvGoals[121];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Teapot, 11)};
        // Index 122 lists Teapot together with Barnacle, Purple and Yellow.
        l = lvGoals[122];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 16),
                                                         new GoalItemType(r.goalTypes.Teapot, 9),
                                                         new GoalItemType(r.goalTypes.Purple, 30),
                                                         new GoalItemType(r.goalTypes.Yellow, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 123 has Teapot only in randomDrops at .075f. The answer for Teapot stays 121.
        l = lvGoals[123];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 72)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Teapot, .075f)};
        // Index 124 lists three mermaid types and sets no unColors.
        l = lvGoals[124];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
        // Index 125 pairs Clamshell with RainbowStar5.
        l = lvGoals[125];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 24),
                                                         new GoalItemType(r.goalTypes.RainbowStar5, 2)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 126 pairs Barnacle 40 with Urchin 5.
        l = lvGoals[126];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 40),
                                                         new GoalItemType(r.goalTypes.Urchin, 5)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 127 is a single Mermaid4 goal.
        l = lvGoals[127];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 128 lists four mermaid types.
        l = lvGoals[128];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 129 to 131 are Bubble-only levels.
        l = lvGoals[129];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[130];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 59)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[131];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 25)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 132 pairs Urchin with Swordfish.
        l = lvGoals[132];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 12),
                                                         new GoalItemType(r.goalTypes.Swordfish, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 133 is Barnacle 14 alone.
        l = lvGoals[133];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 14)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 134 is a single Mermaid3 goal.
        l = lvGoals[134];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 135 is Bubble 8 alone.
        l = lvGoals[135];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 8)};
                        l.unColors = new ColorType[]{Colors.Orange};


        // Index 136 is the first to list prismatic goals: four prismatic colours, each with count
        // 8. It sets no unColors.
        l = lvGoals[136];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.PrismaticBlue, 8),
                                                         new GoalItemType(r.goalTypes.PrismaticGreen, 8),
                                                         new GoalItemType(r.goalTypes.PrismaticRed, 8),
                                                         new GoalItemType(r.goalTypes.PrismaticYellow, 8)};
                        // The first AnyPrismatic drop in the table, at .25f.
                        // FirstLevelWithGoalType(AnyPrismatic) returns 136 from its fixed check
                        // without scanning, and that value equals this index.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
        // Index 137 mixes Barnacle with three prismatic goals of unequal counts.
        l = lvGoals[137];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 24),
                                                         new GoalItemType(r.goalTypes.PrismaticGreen, 10),
                                                         new GoalItemType(r.goalTypes.PrismaticRed, 20),
                                                         new GoalItemType(r.goalTypes.PrismaticYellow, 10)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 138 combines Clamshell with three prismatic goals and two randomDrops entries.
        l = lvGoals[138];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 30),
                                                         new GoalItemType(r.goalTypes.PrismaticGreen, 8),
                                                         new GoalItemType(r.goalTypes.PrismaticRed, 8),
                                                         new GoalItemType(r.goalTypes.PrismaticYellow, 8)};
                        // Two drops on one level: Clamshell at .2f and AnyPrismatic at .3f, held
                        // as two items in one array.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .2f),
                                                                new GoalItemType(r.goalTypes.AnyPrismatic, .3f) };
        // Index 139 lists three mermaid types with an AnyPrismatic drop.
        l = lvGoals[139];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
        // Index 140 is Bubble with an AnyPrismatic drop of .25f.
        l = lvGoals[140];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 49)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
        // Index 141 is Urchin 12 alone.
        l = lvGoals[141];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 142 lists four prismatic goals of 60 each.
        l = lvGoals[142];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.PrismaticBlue, 60),
                                                         new GoalItemType(r.goalTypes.PrismaticGreen, 60),
                                                         new GoalItemType(r.goalTypes.PrismaticRed, 60),
                                                         new GoalItemType(r.goalTypes.PrismaticYellow, 60)};
                        // Written as 1f, so this binds to the float overload of GoalItemType; an
                        // integer literal 1 would bind to the int overload used for goal counts.
                        // 1f is the highest drop value in the table, matched only at index 434.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, 1f) };
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 143 lists three mermaid types.
        l = lvGoals[143];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 144 lists Green and Red at 100 each, the largest colour counts so far.
        l = lvGoals[144];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Green, 100),
                                                         new GoalItemType(r.goalTypes.Red, 100)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 145 passes count 2 for Mermaid4 and Mermaid5 with the two-argument form.
        l = lvGoals[145];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
        // Index 146 is Bubble 33 with both unColors and unColorsPreStart set.
        l = lvGoals[146];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 33)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
                        // unColorsPreStart here holds three colours, while unColors above holds
                        // two.
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
        // Index 147 lists three mermaid types.
        l = lvGoals[147];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 148 pairs Clamshell with RainbowStar5 and sets both colour arrays.
        l = lvGoals[148];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 32),
                                                         new GoalItemType(r.goalTypes.RainbowStar5, 2)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 149 is BarnacleColored 25 with an AnyPrismatic drop.
        l = lvGoals[149];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 25)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
        // Index 150 is Bubble 56 with no extras.
        l = lvGoals[150];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 56)};
        // Index 151 is the first to list BottleMessage, so FirstLevelWithGoalType(BottleMessage)
        // returns 151.
        l = lvGoals[151];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 13)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Indices 152 and 153 are BottleMessage-only levels. Index 153 also sets unColorsPreStart.
        l = lvGoals[152];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[153];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 49)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
        // Index 154 pairs Mermaid2 with Mermaid5.
        l = lvGoals[154];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 155 is Bubble 25 alone.
        l = lvGoals[155];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 25)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 156 lists four mermaid types, with Purple as its only unColors entry.
        l = lvGoals[156];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Purple};
        // Index 157 is Bubble 48 alone.
        l = lvGoals[157];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 48)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 158 lists three mermaid types and sets unColorsPreStart.
        l = lvGoals[158];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
        // Index 159 is Urchin 31 alone.
        l = lvGoals[159];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 31)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 160 is Bubble 72 with all three colour arrays set.
        l = lvGoals[160];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 72)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Red};
                        // The first unColorsPrismatic in the table. This level has no prismatic
                        // goal or AnyPrismatic drop; the array is stored anyway.
                        l.unColorsPrismatic = new ColorType[]{Colors.Orange, Colors.Red, Colors.Blue, Colors.Green};
        // Index 161 is BottleMessage 17 with both colour arrays.
        l = lvGoals[161];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 17)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 162 is Bubble 27 with both colour arrays.
        l = lvGoals[162];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
        // Index 163 lists two mermaid types with four unColors entries.
        l = lvGoals[163];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green, Colors.Blue};
        // Index 164 is a single Mermaid4 goal with both colour arrays.
        l = lvGoals[164];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Yellow};
        // Index 165 is the first entry whose goals include PrismaticPurple.
        l = lvGoals[165];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 21),
                                                         new GoalItemType(r.goalTypes.PrismaticPurple, 21),
                                                         new GoalItemType(r.goalTypes.PrismaticRed, 21)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        // unColorsPrismatic here holds four colours, separate from the
                        // single-colour unColors above.
                        l.unColorsPrismatic = new ColorType[]{Colors.Orange, Colors.Green, Colors.Blue, Colors.Yellow};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.AnyPrismatic, .2f)};
        // Index 166 is the first to list BabyFish, so the search returns 166 for it. The block
        // sets only goals.
        l = lvGoals[166];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 20)};

        // Index 167 combines BabyFish with three colour goals and sets nothing else.
        l = lvGoals[167];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 40),
                                                         new GoalItemType(r.goalTypes.Blue, 20),
                                                         new GoalItemType(r.goalTypes.Green, 20),
                                                         new GoalItemType(r.goalTypes.Red, 20)};
        // Index 168 pairs Bubble with BabyFish.
        l = lvGoals[168];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 48),
                                                         new GoalItemType(r.goalTypes.BabyFish, 10)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 169 is BabyFish 50 alone.
        l = lvGoals[169];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 50)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 170 pairs Mermaid2 with Mermaid5.
        l = lvGoals[170];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 171 sets unColorsPreStart but no unColors.
        l = lvGoals[171];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 39)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.AnyPrismatic, .25f)};
        // Index 172 is Bubble 65 with no extras.
        l = lvGoals[172];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 65)};

        // Index 173 pairs BabyFish with Clamshell.
        l = lvGoals[173];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 20),
                                                         new GoalItemType(r.goalTypes.Clamshell, 20)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 174 is BottleMessage 3 with both colour arrays; the unColorsPreStart line comes
        // before unColors here, and order does not matter since they are separate fields.
        l = lvGoals[174];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 3)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 175 is BabyFish 40 with an AnyPrismatic drop.
        l = lvGoals[175];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.AnyPrismatic, .25f)};
        // Index 176 is a single Mermaid3 goal.
        l = lvGoals[176];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 177 pairs Mermaid2 with Mermaid4.
        l = lvGoals[177];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};

        // Index 178 is Bubble 63 alone.
        l = lvGoals[178];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 63)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 179 combines RainbowStar5 with three colour goals.
        l = lvGoals[179];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 4),
                                                         new GoalItemType(r.goalTypes.Blue, 10),
                                                         new GoalItemType(r.goalTypes.Green, 10),
                                                         new GoalItemType(r.goalTypes.Red, 10)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 180 pairs BabyFish with BarnacleColored.
        l = lvGoals[180];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 40),
                                                         new GoalItemType(r.goalTypes.BarnacleColored, 19)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 181 is the first to list SandDollar. Every block in the table that lists
        // SandDollar also sets a SandDollarQuarter drop.
        l = lvGoals[181];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.SandDollar, 6)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
                        // SandDollarQuarter appears only in randomDrops, first here. The search
                        // finds it through the randomDrops loop after goals fail, and returns 181.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .15f) };
        // Index 182 combines SandDollar with three colour goals and a .15f SandDollarQuarter drop.
        l = lvGoals[182];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.SandDollar, 7),
                                                         new GoalItemType(r.goalTypes.Blue, 20),
                                                         new GoalItemType(r.goalTypes.Green, 20),
                                                         new GoalItemType(r.goalTypes.Red, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .15f) };
        // Index 183 pairs SandDollar with Barnacle.
        l = lvGoals[183];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.SandDollar, 8),
                                                         new GoalItemType(r.goalTypes.Barnacle, 29)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .15f) };
        // Index 184 pairs Bubble with SandDollar and uses a lower SandDollarQuarter drop, .075f.
        l = lvGoals[184];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 20),
                                                         new GoalItemType(r.goalTypes.SandDollar, 5)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .075f) };
        // Index 185 pairs Bubble with SandDollar, with a .15f drop.
        l = lvGoals[185];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24),
                                                         new GoalItemType(r.goalTypes.SandDollar, 6)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .15f) };

        // Index 186 is BottleMessage 12 alone.
        l = lvGoals[186];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 187 lists three mermaid types.
        l = lvGoals[187];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 188 lists four mermaid types and an AnyPrismatic drop.
        l = lvGoals[188];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
       // Index 189. The shallower indentation changes nothing; the writes below still go to this
       // slot. The SandDollarQuarter drop here is .2f.
       l = lvGoals[189];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.SandDollar, 4),
                                                         new GoalItemType(r.goalTypes.Barnacle, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .2f) };
       // Index 190 lists BabyFish, Barnacle and BarnacleColored.
       l = lvGoals[190];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 10),
                                                         new GoalItemType(r.goalTypes.Barnacle, 12),
                                                         new GoalItemType(r.goalTypes.BarnacleColored, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 191 is SandDollar 5 with a .2f drop.
       l = lvGoals[191];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.SandDollar, 5)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .2f) };
        // Index 192 lists three mermaid types.
        l = lvGoals[192];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 193 pairs Urchin with RainbowStar4.
        l = lvGoals[193];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 9),
                                                         new GoalItemType(r.goalTypes.RainbowStar4, 2)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 194 pairs Bubble with BabyFish.
        l = lvGoals[194];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 53),
                                                         new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 195 is Bubble 65 with an AnyPrismatic drop of .1f.
        l = lvGoals[195];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 65)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .1f) };
        // Index 196 is Urchin 24 alone.
        l = lvGoals[196];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 24)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 197 is SandDollar 6 with the largest SandDollarQuarter drop in the table, .25f.
        l = lvGoals[197];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.SandDollar, 6)};
                        l.unColors = new ColorType[]{Colors.Purple};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.SandDollarQuarter, .25f) };
        // Index 198 combines Urchin with three colour goals.
        l = lvGoals[198];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 10),
                                                         new GoalItemType(r.goalTypes.Blue, 35),
                                                         new GoalItemType(r.goalTypes.Red, 35),
                                                         new GoalItemType(r.goalTypes.Yellow, 35)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        // The first Urchin drop. The search answer for Urchin stays 91.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Urchin, .05f) };
        // Index 199 is BottleMessage 20 with both colour arrays.
        l = lvGoals[199];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 20)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
       // Index 200 is Bubble 56 alone.
       l = lvGoals[200];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 56)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 201 lists Swordfish, Puffer and a single Octopus.
        l = lvGoals[201];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Swordfish, 10),
                                                         new GoalItemType(r.goalTypes.Puffer, 5),
                                                         new GoalItemType(r.goalTypes.Octopus, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 202 pairs Barnacle with Clamshell and also drops Clamshell at .15f.
        l = lvGoals[202];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 16),
                                                         new GoalItemType(r.goalTypes.Clamshell, 40)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .15f) };
        // Index 203 pairs BottleMessage with Swordfish.
        l = lvGoals[203];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 16),
                                                         new GoalItemType(r.goalTypes.Swordfish, 12)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 204 lists four mermaid types at count 4 each with the two-argument form.
        l = lvGoals[204];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 4),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 4),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 4),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 4)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 205 is a single Mermaid5 goal.
       l = lvGoals[205];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 206 is Bubble 65 with no extras.
        l = lvGoals[206];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 65)};
        // Index 207 pairs Bubble with Urchin.
        l = lvGoals[207];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 69),
                                                         new GoalItemType(r.goalTypes.Urchin, 19)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 208 is Bubble 73 alone.
        l = lvGoals[208];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 73)};
                        l.unColors = new ColorType[]{Colors.Purple};
       // Index 209 pairs Barnacle with BottleMessage.
       l = lvGoals[209];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 8),
                                                         new GoalItemType(r.goalTypes.BottleMessage, 5)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 210 pairs Barnacle with BottleMessage and drops BottleMessage at .18f.
       l = lvGoals[210];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 7),
                                                         new GoalItemType(r.goalTypes.BottleMessage, 28)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.BottleMessage, .18f) };
        // Index 211 is BabyFish 80 alone.
        l = lvGoals[211];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 80)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 212 pairs BabyFish with Clamshell and drops Clamshell.
        l = lvGoals[212];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 40),
                                                         new GoalItemType(r.goalTypes.Clamshell, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .18f) };

       // Indices 213 and 214 are BottleMessage-only levels.
       l = lvGoals[213];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 24)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       l = lvGoals[214];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 33)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};

        // Index 215 combines Barnacle with three colour goals of 60 and a four-colour
        // unColorsPreStart.
        l = lvGoals[215];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 23),
                                                         new GoalItemType(r.goalTypes.Yellow, 60),
                                                         new GoalItemType(r.goalTypes.Red, 60),
                                                         new GoalItemType(r.goalTypes.Blue, 60)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green, Colors.Yellow};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 216 is Bubble 25 with Red in unColors and Red and Yellow in unColorsPreStart.
      l = lvGoals[216];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 25)};
                        l.unColorsPreStart = new ColorType[]{Colors.Red, Colors.Yellow};
                        l.unColors = new ColorType[]{Colors.Red};
     // Index 217 pairs Bubble with Urchin.
     l = lvGoals[217];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 26),
                                                         new GoalItemType(r.goalTypes.Urchin, 13)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 218 pairs RainbowStar5 with Barnacle.
        l = lvGoals[218];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 1),
                                                         new GoalItemType(r.goalTypes.Barnacle, 32)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 219 lists three mermaid types.
        l = lvGoals[219];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 220 lists four mermaid types and a four-colour unColorsPreStart.
        l = lvGoals[220];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green, Colors.Yellow};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 221 is the only entry that lists UrchinSpined, with count -1, so
       // FirstLevelWithGoalType(UrchinSpined) returns 221.
       l = lvGoals[221];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 8),
                                                         new GoalItemType(r.goalTypes.UrchinSpined, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 222 combines Urchin with Red and Blue.
       l = lvGoals[222];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 9),
                                                         new GoalItemType(r.goalTypes.Red, 40),
                                                         new GoalItemType(r.goalTypes.Blue, 40)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 223 pairs Urchin with Barnacle.
       l = lvGoals[223];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 5),
                                                         new GoalItemType(r.goalTypes.Barnacle, 34)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 224 lists Bubble, Urchin and Barnacle.
       l = lvGoals[224];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 16),
                                                         new GoalItemType(r.goalTypes.Urchin, 8),
                                                         new GoalItemType(r.goalTypes.Barnacle, 8)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 225 lists Bubble, Urchin and Barnacle 53.
       l = lvGoals[225];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                         new GoalItemType(r.goalTypes.Urchin, 6),
                                                         new GoalItemType(r.goalTypes.Barnacle, 53)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 226 lists three mermaid types.
        l = lvGoals[226];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 227 pairs Mermaid1 with Mermaid5, with Purple in unColors.
       l = lvGoals[227];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Purple};

        // Index 228 pairs Bubble with RainbowStar5.
        l = lvGoals[228];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30),
                                                         new GoalItemType(r.goalTypes.RainbowStar5, 3)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 229 has four goals, including Clamshell, and a Clamshell drop.
        l = lvGoals[229];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 9),
                                                        new GoalItemType(r.goalTypes.Clamshell, 36),
                                                        new GoalItemType(r.goalTypes.Yellow, 24),
                                                        new GoalItemType(r.goalTypes.Blue, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .15f) };
       // Index 230 lists Barnacle, BottleMessage, Blue and Green.
       l = lvGoals[230];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 30),
                                                         new GoalItemType(r.goalTypes.BottleMessage, 7),
                                                         new GoalItemType(r.goalTypes.Blue, 26),
                                                         new GoalItemType(r.goalTypes.Green, 26)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 231 mixes two mermaid goals with Barnacle and BabyFish.
        l = lvGoals[231];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                         new GoalItemType(r.goalTypes.Barnacle, 24),
                                                         new GoalItemType(r.goalTypes.BabyFish, 20)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 232 lists BarnacleColored, Barnacle and BabyFish.
       l = lvGoals[232];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 4),
                                                         new GoalItemType(r.goalTypes.Barnacle, 26),
                                                         new GoalItemType(r.goalTypes.BabyFish, 20)};
                        l.unColors = new ColorType[]{Colors.Purple};
        // Index 233 pairs Bubble with BabyFish.
        l = lvGoals[233];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 50),
                                                         new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 234 lists three mermaid types.
       l = lvGoals[234];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 235 passes count 2 for two mermaid types, with the two-argument form.
       l = lvGoals[235];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Yellow};
        // Index 236 lists three mermaid types.
        l = lvGoals[236];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 237 lists BarnacleColored, Urchin and Barnacle.
       l = lvGoals[237];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 12),
                                                         new GoalItemType(r.goalTypes.Urchin, 9),
                                                         new GoalItemType(r.goalTypes.Barnacle, 28)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 238 is Urchin 9 alone.
        l = lvGoals[238];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 9)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 239 is BottleMessage 40 alone.
        l = lvGoals[239];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 240 is Bubble 11 alone.
        l = lvGoals[240];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 11)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 241 lists four mermaid types.
       l = lvGoals[241];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 242 pairs Mermaid2 with Mermaid4.
       l = lvGoals[242];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 243 is Bubble 40 with Red in unColors.
       l = lvGoals[243];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40)};
                        l.unColors = new ColorType[]{Colors.Red};

        // Index 244 is Bubble 49 with an AnyPrismatic drop of .1f.
        l = lvGoals[244];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 49)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .1f) };
      // Index 245 combines Urchin with Green and Purple.
      l = lvGoals[245];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 4),
                                                        new GoalItemType(r.goalTypes.Green, 40),
                                                        new GoalItemType(r.goalTypes.Purple, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 246 pairs Urchin with Barnacle.
      l = lvGoals[246];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 6),
                                                        new GoalItemType(r.goalTypes.Barnacle, 27)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 247 asks for Mermaid2 with count 6.
      l = lvGoals[247];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 6)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 248 pairs RainbowStar5 with Clamshell.
        l = lvGoals[248];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 5),
                                                        new GoalItemType(r.goalTypes.Clamshell, 27)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 249 combines RainbowStar5 with three colour goals.
        l = lvGoals[249];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 4),
                                                         new GoalItemType(r.goalTypes.Yellow, 30),
                                                         new GoalItemType(r.goalTypes.Red, 30),
                                                         new GoalItemType(r.goalTypes.Blue, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 250 combines Clamshell 65 with three colour goals of 50 and a Clamshell drop.
        l = lvGoals[250];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 65),
                                                         new GoalItemType(r.goalTypes.Yellow, 50),
                                                         new GoalItemType(r.goalTypes.Blue, 50),
                                                         new GoalItemType(r.goalTypes.Green, 50)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .08f) };
        // Index 251 lists Bubble, BarnacleColored and Urchin.
        l = lvGoals[251];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 35),
                                                         new GoalItemType(r.goalTypes.BarnacleColored, 12),
                                                         new GoalItemType(r.goalTypes.Urchin, 6)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 252 is Urchin 6 alone.
       l = lvGoals[252];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 6)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 253 lists four mermaid types with three unColors entries.
        l = lvGoals[253];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid1, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
        // Index 254 lists three mermaid types and an AnyPrismatic drop.
        l = lvGoals[254];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 2)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .15f) };
        // Index 255 is BottleMessage 44 alone.
        l = lvGoals[255];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 44)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 256 pairs Barnacle with BottleMessage.
       l = lvGoals[256];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 20),
                                                         new GoalItemType(r.goalTypes.BottleMessage, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 257 lists Bubble, Barnacle and BottleMessage.
       l = lvGoals[257];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24),
                                                         new GoalItemType(r.goalTypes.Barnacle, 29),
                                                         new GoalItemType(r.goalTypes.BottleMessage, 4)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 258 is BabyFish 30 alone.
       l = lvGoals[258];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 259 lists BarnacleColored, Barnacle and BabyFish.
       l = lvGoals[259];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 12),
                                                         new GoalItemType(r.goalTypes.Barnacle, 20),
                                                         new GoalItemType(r.goalTypes.BabyFish, 10)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 260 is Bubble 40 alone.
       l = lvGoals[260];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 261 is the only entry that lists SeaweedMom, with count -1. It is a separate member
       // from Seaweed, so FirstLevelWithGoalType(SeaweedMom) returns 261, while Seaweed still
       // returns 46.
       l = lvGoals[261];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Red, 40),
                                                         new GoalItemType(r.goalTypes.Blue, 40),
                                                         new GoalItemType(r.goalTypes.SeaweedMom, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 262 is Barnacle 18 alone.
       l = lvGoals[262];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Indices 263 and 264 are mermaid-only levels.
       l = lvGoals[263];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       l = lvGoals[264];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 265 pairs Bubble with Barnacle.
       l = lvGoals[265];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 43),
                                                         new GoalItemType(r.goalTypes.Barnacle, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 266 is Bubble 56 alone.
       l = lvGoals[266];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 56)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 267 is BarnacleColored 15 alone.
       l = lvGoals[267];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 15)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 268 is Clamshell 25 with a Clamshell drop of .12f.
        l = lvGoals[268];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 25)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .12f) };
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 269 pairs Bubble with Urchin.
       l = lvGoals[269];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40),
                                                         new GoalItemType(r.goalTypes.Urchin, 5)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 270 pairs Urchin with Barnacle.
       l = lvGoals[270];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 4),
                                                         new GoalItemType(r.goalTypes.Barnacle, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 271 pairs Mermaid1 with Mermaid5.
        l = lvGoals[271];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                         new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Indices 272 and 273 are BottleMessage-only levels.
       l = lvGoals[272];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 36)};
                        l.unColors = new ColorType[]{Colors.Orange};
       l = lvGoals[273];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 23)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 274 pairs RainbowStar5 with Barnacle.
        l = lvGoals[274];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 2),
                                                         new GoalItemType(r.goalTypes.Barnacle, 26)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 275 is RainbowStar5 4 alone.
       l = lvGoals[275];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 4)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 276 is BabyFish 50 alone.
        l = lvGoals[276];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 50)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Indices 277 and 278 pass mermaid counts of 2 (and one of 1) with the two-argument form.
       l = lvGoals[277];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid4, 2)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       l = lvGoals[278];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                         new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 279 is Bubble 32 with no extras.
       l = lvGoals[279];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 32)};
       // Index 280 combines Bubble with Yellow and Red at 50 each.
       l = lvGoals[280];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 42),
                                                         new GoalItemType(r.goalTypes.Yellow, 50),
                                                         new GoalItemType(r.goalTypes.Red, 50)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 281 pairs BarnacleColored with Barnacle.
       l = lvGoals[281];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 12),
                                                         new GoalItemType(r.goalTypes.Barnacle, 28)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 282 is Bubble 53 alone.
       l = lvGoals[282];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 53)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 283 pairs BarnacleColored with Barnacle and a three-colour unColorsPreStart.
       l = lvGoals[283];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 30),
                                                         new GoalItemType(r.goalTypes.Barnacle, 25)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Blue};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 284 lists four mermaid types.
      l = lvGoals[284];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                        new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 285 passes true for three mermaid goals, groups them, and adds an AnyPrismatic drop
      // of .50f.
      l = lvGoals[285];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2, true),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 2, true),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 2, true)};
                        l.MermaidsAreGrouped = true;
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
      // Index 286 is a single Mermaid4 goal.
      l = lvGoals[286];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 287 pairs Barnacle with BottleMessage.
      l = lvGoals[287];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 18),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 288 lists Bubble, Barnacle and BottleMessage with an AnyPrismatic drop.
      l = lvGoals[288];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27),
                                                    new GoalItemType(r.goalTypes.Barnacle, 36),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 27)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
      // Index 289 pairs Urchin with Barnacle.
      l = lvGoals[289];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 12),
                                                    new GoalItemType(r.goalTypes.Barnacle, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 290 is Urchin 9 alone.
       l = lvGoals[290];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 9)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 291 lists Yellow and Red at 50 each.
       l = lvGoals[291];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Yellow, 50),
                                                    new GoalItemType(r.goalTypes.Red, 50)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Indices 292 and 293 are Bubble-only levels.
       l = lvGoals[292];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
       l = lvGoals[293];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 10)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 294 is BarnacleColored 14 alone.
       l = lvGoals[294];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 14)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 295 combines BottleMessage with three prismatic goals of 24.
       l = lvGoals[295];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 24),
                                                        new GoalItemType(r.goalTypes.PrismaticRed, 24),
                                                        new GoalItemType(r.goalTypes.PrismaticBlue, 24),
                                                        new GoalItemType(r.goalTypes.PrismaticGreen, 24)};
                        // Two drop items split across two lines: AnyPrismatic .4f and
                        // BottleMessage .2f. Both belong to the same array.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .4f),
                        new GoalItemType(r.goalTypes.BottleMessage, .2f)};
                        // unColorsPrismatic is set here without any unColors for this level.
                        l.unColorsPrismatic = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Purple};
       // Index 296 lists RainbowStar4, Barnacle and Clamshell.
       l = lvGoals[296];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar4, 2),
                                                    new GoalItemType(r.goalTypes.Barnacle, 19),
                                                    new GoalItemType(r.goalTypes.Clamshell, 14)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 297 is a single Mermaid4 goal with both colour arrays.
      l = lvGoals[297];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 298 lists Barnacle, BabyFish and Clamshell.
       l = lvGoals[298];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 16),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40),
                                                    new GoalItemType(r.goalTypes.Clamshell, 16)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 299 pairs Bubble with BabyFish.
       l = lvGoals[299];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 48),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
                        // Drops the goal types Orange and Purple. These are r.goalTypes members,
                        // distinct from the Colors.Orange and Colors.Purple values in unColors
                        // above; this is the first Orange drop, and the Orange search answer stays
                        // 32.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Orange, .08f), new GoalItemType(r.goalTypes.Purple, .08f) };
      // Index 300 is Bubble 42 with an AnyPrismatic drop.
      l = lvGoals[300];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 42)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .2f) };
        // Still written to lvGoals[300], since l has not moved. The unindented line changes
        // nothing.
        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 301 is the only entry that lists Portal, with count -1, so
      // FirstLevelWithGoalType(Portal) returns 301.
      l = lvGoals[301];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                    new GoalItemType(r.goalTypes.Portal, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 302 pairs Mermaid1 with Mermaid5.
      l = lvGoals[302];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 303 is Clamshell 32 alone.
      l = lvGoals[303];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 32)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 304 is Barnacle 45 with no extras.
       l = lvGoals[304];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 45)};
       // Index 305 pairs BarnacleColored with Barnacle.
       l = lvGoals[305];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 18),
                                                    new GoalItemType(r.goalTypes.Barnacle, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 306 is a single Mermaid5 goal with no extras.
        l = lvGoals[306];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 1)};
        // Index 307 passes count 4 for Mermaid4 and Mermaid2 and drops AnyPrismatic at .075f.
        l = lvGoals[307];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 4),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 4)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .075f) };
       // Index 308 is Bubble 16 with no extras.
       l = lvGoals[308];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 16)};
       // Index 309 is Bubble 32 with both colour arrays.
       l = lvGoals[309];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 32)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 310 pairs a single RainbowStar4 with Barnacle.
        l = lvGoals[310];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar4, 1),
                                                    new GoalItemType(r.goalTypes.Barnacle, 14)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 311 lists BarnacleColored, RainbowStar5 and Clamshell.
       l = lvGoals[311];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 5),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 2),
                                                    new GoalItemType(r.goalTypes.Clamshell, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 312 is BottleMessage 12 alone.
       l = lvGoals[312];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 313 pairs Bubble with BottleMessage, with Blue and Purple in unColors.
       l = lvGoals[313];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 18),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 18)};
                        l.unColors = new ColorType[]{Colors.Blue, Colors.Purple};
       // Index 314 pairs Barnacle with BabyFish.
       l = lvGoals[314];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 22),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Indices 315 and 316 are Bubble 27 levels. The second sets unColorsPreStart but no
       // unColors.
       l = lvGoals[315];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       l = lvGoals[316];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 317 pairs Bubble with Urchin.
       l = lvGoals[317];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27),
                                                    new GoalItemType(r.goalTypes.Urchin, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 318 is Urchin 5 with no extras.
      l = lvGoals[318];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 5)};
        // Indices 319 and 320 are mermaid-only levels.
        l = lvGoals[319];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        l = lvGoals[320];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Purple};
        // Index 321 is Clamshell 15 alone.
        l = lvGoals[321];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 15)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 322 is Bubble 26 with both colour arrays.
        l = lvGoals[322];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 26)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 323 is Urchin 9 with both colour arrays.
       l = lvGoals[323];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 9)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 324 lists four mermaid types.
      l = lvGoals[324];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 325 is Bubble 24.
       l = lvGoals[325];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        // An empty array, not an unset field. Code that checks for null will see a
                        // non-null array of length 0 here, unlike levels that never assign
                        // unColorsPrismatic.
                        l.unColorsPrismatic = new ColorType[]{};
      // Index 326 pairs Mermaid2 with Mermaid4 and sets nothing else.
      l = lvGoals[326];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};

        // Index 327 combines Bubble with three colour goals of 50.
        l = lvGoals[327];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27),
                                                    new GoalItemType(r.goalTypes.Yellow, 50),
                                                    new GoalItemType(r.goalTypes.Red, 50),
                                                    new GoalItemType(r.goalTypes.Green, 50)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 328 pairs BarnacleColored with Barnacle.
       l = lvGoals[328];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 8),
                                                    new GoalItemType(r.goalTypes.Barnacle, 13)};
                        l.unColors = new ColorType[]{Colors.Orange};

      // Index 329 pairs Mermaid2 with Mermaid4 with no extras.
      l = lvGoals[329];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
      // Index 330 is BabyFish 30 with three unColors entries.
      l = lvGoals[330];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
       // Index 331 is BabyFish 60 alone.
       l = lvGoals[331];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 60)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 332 is Bubble 27 alone.
        l = lvGoals[332];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27)};
                        l.unColors = new ColorType[]{Colors.Orange};

        // Index 333 sets unColorsPreStart (Yellow) and an AnyPrismatic drop, but no unColors.
        l = lvGoals[333];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 35)};
                        l.unColorsPreStart = new ColorType[]{Colors.Yellow};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .24f) };
       // Index 334 lists Barnacle, Clamshell and BottleMessage.
       l = lvGoals[334];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 9),
                                                    new GoalItemType(r.goalTypes.Clamshell, 20),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 20)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
    // Index 335 lists three mermaid types.
    l = lvGoals[335];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
        // Index 336 pairs RainbowStar5 with BottleMessage.
        l = lvGoals[336];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 2),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 27)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 337 sets two three-colour arrays whose contents differ.
       l = lvGoals[337];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Red, Colors.Blue};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
      // Index 338 pairs Mermaid1 with Mermaid3.
      l = lvGoals[338];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 339 pairs Bubble with Urchin 32.
       l = lvGoals[339];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 32),
                                                    new GoalItemType(r.goalTypes.Urchin, 32)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 340 lists four different non-colour goals.
       l = lvGoals[340];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27),
                                                    new GoalItemType(r.goalTypes.Urchin, 9),
                                                    new GoalItemType(r.goalTypes.Barnacle, 9),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 341 is the first to list Pearl and the only one to list PearlOyster (count -1). The
       // search returns 341 for both.
       l = lvGoals[341];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 50),
                                                    new GoalItemType(r.goalTypes.PearlOyster, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 342 combines Pearl with Yellow and Green.
       l = lvGoals[342];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 40),
                                                    new GoalItemType(r.goalTypes.Yellow, 40),
                                                    new GoalItemType(r.goalTypes.Green, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 343 pairs Pearl with Barnacle.
        l = lvGoals[343];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 32),
                                                    new GoalItemType(r.goalTypes.Barnacle, 32)};
                        l.unColorsPreStart = new ColorType[]{Colors.Red, Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 344 lists Bubble, Pearl and Barnacle.
      l = lvGoals[344];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 12),
                                                    new GoalItemType(r.goalTypes.Pearl, 24),
                                                    new GoalItemType(r.goalTypes.Barnacle, 30)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 345 lists Bubble, Pearl and Barnacle with a three-colour unColorsPreStart.
      l = lvGoals[345];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 19),
                                                    new GoalItemType(r.goalTypes.Pearl, 27),
                                                    new GoalItemType(r.goalTypes.Barnacle, 27)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 346 lists three mermaid types.
        l = lvGoals[346];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 347 asks for Mermaid5 with count 3 and sets no extras.
       l = lvGoals[347];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 3)};
       // Index 348 is Bubble 47 alone.
       l = lvGoals[348];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 47)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 349 pairs Bubble with BottleMessage.
       l = lvGoals[349];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 62),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 11)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 350 pairs Pearl with BottleMessage.
       l = lvGoals[350];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 45),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 351 lists Bubble, Pearl and BottleMessage at 36 each.
       l = lvGoals[351];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.Pearl, 36),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 36)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 352 is a single Mermaid3 goal with unColorsPreStart only.
       l = lvGoals[352];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 353 lists three mermaid types with mixed counts of 2 and 1.
       l = lvGoals[353];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Indices 354 and 355 pair Pearl with Urchin.
       l = lvGoals[354];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 45),
                                                    new GoalItemType(r.goalTypes.Urchin, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
       l = lvGoals[355];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 72),
                                                    new GoalItemType(r.goalTypes.Urchin, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 356 pairs Barnacle with Clamshell.
       l = lvGoals[356];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 16),
                                                    new GoalItemType(r.goalTypes.Clamshell, 32)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 357 pairs RainbowStar5 with Clamshell.
       l = lvGoals[357];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 2),
                                                    new GoalItemType(r.goalTypes.Clamshell, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 358 is RainbowStar5 3 alone.
       l = lvGoals[358];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 3)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 359 pairs Bubble with Pearl and drops AnyPrismatic at .50f.
    l = lvGoals[359];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 34),
                                                    new GoalItemType(r.goalTypes.Pearl, 34)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
       // Index 360 pairs Bubble with Pearl.
       l = lvGoals[360];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.Pearl, 36)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 361 pairs Bubble with BabyFish and sets no extras.
       l = lvGoals[361];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 48),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40)};
      // Index 362 combines BabyFish with Yellow and Red.
      l = lvGoals[362];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 20),
                                                    new GoalItemType(r.goalTypes.Yellow, 25),
                                                    new GoalItemType(r.goalTypes.Red, 25)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 363 pairs Bubble with RainbowStar5 6.
       l = lvGoals[363];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 18),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 6)};
                        l.unColors = new ColorType[]{Colors.Orange};

        // Index 364 is Clamshell 65 with an AnyPrismatic drop.
        l = lvGoals[364];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 65)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
        // Index 365 lists Bubble, Pearl and BarnacleColored.
        l = lvGoals[365];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 23),
                                                    new GoalItemType(r.goalTypes.Pearl, 32),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 21)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 366 lists three mermaid types.
    l = lvGoals[366];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 367 pairs Mermaid2 with Mermaid4.
       l = lvGoals[367];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 368 pairs Pearl with RainbowStar5.
       l = lvGoals[368];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 25),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 3)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 369 is BottleMessage 16 alone.
       l = lvGoals[369];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 370 pairs Bubble with Urchin.
       l = lvGoals[370];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 47),
                                                    new GoalItemType(r.goalTypes.Urchin, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 371 lists three mermaid types.
      l = lvGoals[371];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 372 pairs Bubble with Pearl.
    l = lvGoals[372];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 51),
                                                    new GoalItemType(r.goalTypes.Pearl, 45)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 373 pairs Pearl with BabyFish.
      l = lvGoals[373];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 30),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 374 pairs Mermaid2 with Mermaid4.
      l = lvGoals[374];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 375 pairs Barnacle with BottleMessage.
      l = lvGoals[375];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 10),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 19)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 376 is Clamshell 32 alone.
      l = lvGoals[376];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 32)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 377 pairs Pearl with Barnacle.
      l = lvGoals[377];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 30),
                                                    new GoalItemType(r.goalTypes.Barnacle, 21)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 378 asks for only 4 Bubble and 4 Barnacle.
      l = lvGoals[378];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 4),
                                                    new GoalItemType(r.goalTypes.Barnacle, 4)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 379 lists three mermaid types with counts 2, 2 and 1.
      l = lvGoals[379];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 380 pairs Bubble with Pearl and drops AnyPrismatic at .4f.
    l = lvGoals[380];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 50),
                                                    new GoalItemType(r.goalTypes.Pearl, 50)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .4f) };
        // Index 381 is the first to list ClamColorful, so FirstLevelWithGoalType(ClamColorful)
        // returns 381. Clamshell is a separate member and matches nothing here.
        l = lvGoals[381];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamColorful, 13)};
        // Index 382 combines ClamColorful with three colour goals and a ClamColorful drop of
        // .125f.
        l = lvGoals[382];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamColorful, 24),
                                                    new GoalItemType(r.goalTypes.Yellow, 30),
                                                    new GoalItemType(r.goalTypes.Green, 30),
                                                    new GoalItemType(r.goalTypes.Orange, 30)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.ClamColorful, .125f) };
      // Index 383 pairs Bubble with ClamColorful and sets no extras.
      l = lvGoals[383];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 27)};
      // Index 384 pairs Bubble with ClamColorful.
      l = lvGoals[384];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 36)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Indices 385 and 386 each list three mermaid types.
      l = lvGoals[385];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange};
      l = lvGoals[386];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 387 pairs Bubble with RainbowStar5.
      l = lvGoals[387];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 45),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 4)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 388 lists RainbowStar5, Barnacle and BottleMessage.
        l = lvGoals[388];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 3),
                                                    new GoalItemType(r.goalTypes.Barnacle, 23),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 389 pairs Barnacle with BabyFish.
    l = lvGoals[389];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 24),
                                                    new GoalItemType(r.goalTypes.BabyFish, 20)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 390 pairs Pearl with ClamColorful.
       l = lvGoals[390];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 30),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 26)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 391 is Urchin 12 with both colour arrays.
      l = lvGoals[391];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 12)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 392 is ClamColorful 16 alone.
       l = lvGoals[392];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamColorful, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 393 is Bubble 45 with three unColors entries.
      l = lvGoals[393];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 45)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
       // Index 394 lists three mermaid types with counts 2, 2 and 1.
       l = lvGoals[394];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 1)};
                        l.unColors = new ColorType[]{Colors.Orange};
        // Index 395 pairs BarnacleColored with ClamColorful.
        l = lvGoals[395];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 18),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 396 is ClamColorful 44 with an AnyPrismatic drop.
      l = lvGoals[396];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamColorful, 44)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };

      // Index 397 lists four mermaid types at count 2.
      l = lvGoals[397];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 398 pairs Pearl with Barnacle, with Green in unColors.
      l = lvGoals[398];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 28),
                                                    new GoalItemType(r.goalTypes.Barnacle, 14)};
                        l.unColorsPreStart = new ColorType[]{Colors.Green, Colors.Orange};
                        l.unColors = new ColorType[]{Colors.Green};
     // Index 399 pairs Bubble with ClamColorful, with Purple in unColors.
     l = lvGoals[399];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 40)};
                        l.unColorsPreStart = new ColorType[]{Colors.Purple, Colors.Yellow};
                        l.unColors = new ColorType[]{Colors.Purple};
      // Index 400 pairs Bubble with Pearl.
      l = lvGoals[400];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 48),
                                                    new GoalItemType(r.goalTypes.Pearl, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 401 mixes two mermaid goals with Bubble.
      l = lvGoals[401];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2),
                                                    new GoalItemType(r.goalTypes.Bubble, 33)};
                        l.unColors = new ColorType[]{Colors.Orange};
 // Index 402 passes false as the third argument, where earlier three-argument goals passed true,
 // and does not set MermaidsAreGrouped.
 l = lvGoals[402];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 5, false),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 5, false),
                                                    new GoalItemType(r.goalTypes.Red, 50),
                                                    new GoalItemType(r.goalTypes.Blue, 50)};
                        // The same two mermaid types also drop at .04f each. Within this level the
                        // goals entries come first in the scan.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid3, .04f),
                                                                new GoalItemType(r.goalTypes.Mermaid5, .04f)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 403 passes false for three mermaid goals and drops each at .02f.
    l = lvGoals[403];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2, false),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 2, false),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2, false),
                                                    new GoalItemType(r.goalTypes.Pearl, 30)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid1, .02f),
                                                                new GoalItemType(r.goalTypes.Mermaid2, .02f),
                                                                new GoalItemType(r.goalTypes.Mermaid4, .02f)};
                        l.unColorsPreStart = new ColorType[] { Colors.Orange};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 404 pairs Mermaid1 4 with Barnacle.
      l = lvGoals[404];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 4),
                                                    new GoalItemType(r.goalTypes.Barnacle, 35)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 405 pairs Mermaid2 with Bubble.
      l = lvGoals[405];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Bubble, 45)};
                        l.unColors = new ColorType[]{Colors.Orange};

        // Index 406 pairs Clamshell with ClamColorful.
        l = lvGoals[406];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 33),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 32)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 407 pairs RainbowStar5 with ClamColorful and drops ClamColorful at .05f.
      l = lvGoals[407];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 3),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 15)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.ClamColorful, .05f) };
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 408 lists two mermaid types, RainbowStar5 and Barnacle.
     l = lvGoals[408];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 2),
                                                    new GoalItemType(r.goalTypes.Barnacle, 26)};
                        l.unColors = new ColorType[]{Colors.Orange};
   // Index 409 is BabyFish 40 with no extras.
   l = lvGoals[409];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 40)};

       // Index 410 lists Pearl, BarnacleColored and Barnacle.
       l = lvGoals[410];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 30),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 12),
                                                    new GoalItemType(r.goalTypes.Barnacle, 14)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 411 mixes two mermaid goals with ClamColorful.
      l = lvGoals[411];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 32)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 412 pairs Urchin with ClamColorful and drops ClamColorful.
    l = lvGoals[412];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 16),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 28)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.ClamColorful, .05f) };
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 413 pairs Urchin with Barnacle.
      l = lvGoals[413];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 10),
                                                    new GoalItemType(r.goalTypes.Barnacle, 8)};
                        l.unColors = new ColorType[]{Colors.Orange};

        // Index 414 is Bubble 36 with an AnyPrismatic drop of .50f.
        l = lvGoals[414];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 415 is Bubble 76. The blank line below does not end the block; l still points here.
      l = lvGoals[415];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 76)};

                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 416 lists two mermaid types at 4 each, Bubble 64 and Pearl 24.
    l = lvGoals[416];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 4),
                                                    new GoalItemType(r.goalTypes.Mermaid1, 4),
                                                    new GoalItemType(r.goalTypes.Bubble, 64),
                                                    new GoalItemType(r.goalTypes.Pearl, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
   // Index 417 pairs Barnacle with ClamColorful.
   l = lvGoals[417];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 27),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 27)};
                        l.unColors = new ColorType[]{Colors.Orange};
   // Index 418 pairs Barnacle with BottleMessage.
   l = lvGoals[418];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 5),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 12)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 419 lists Yellow and Green at 50.
      l = lvGoals[419];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Yellow, 50),
                                                    new GoalItemType(r.goalTypes.Green, 50)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 420 lists Bubble, Clamshell and BottleMessage.
      l = lvGoals[420];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 49),
                                                    new GoalItemType(r.goalTypes.Clamshell, 18),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 6)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};

        // Index 421 is the only entry that lists ClamGun, with count -1, so the search returns 421
        // for it.
        l = lvGoals[421];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 25),
                                                    new GoalItemType(r.goalTypes.ClamGun, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};

        // Index 422 combines Clamshell with Red and Green.
        l = lvGoals[422];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 30),
                                                    new GoalItemType(r.goalTypes.Red, 30),
                                                    new GoalItemType(r.goalTypes.Green, 30)};
                        l.unColors = new ColorType[]{Colors.Purple};
      // Index 423 pairs Bubble with Clamshell at 64 each.
      l = lvGoals[423];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 64),
                                                    new GoalItemType(r.goalTypes.Clamshell, 64)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 424 passes true only for Mermaid4; Mermaid1 and Mermaid5 use the two-argument form.
     // MermaidsAreGrouped is still set to true for the whole level.
     l = lvGoals[424];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 2, true),
                                                    new GoalItemType(r.goalTypes.Mermaid1, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 2),
                                                    new GoalItemType(r.goalTypes.Clamshell, 22)};
                        l.MermaidsAreGrouped = true;
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 425 lists four goals at 36 each.
     l = lvGoals[425];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.Pearl, 36),
                                                    new GoalItemType(r.goalTypes.Clamshell, 36),
                                                    new GoalItemType(r.goalTypes.Green, 36)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 426 pairs Clamshell with ClamColorful and sets columnOverrides.
      l = lvGoals[426];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 50),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 20)};
                        // A jagged array with nine column slots, indices 0 to 8. Slots not
                        // assigned below (0, 2, 6 and 8) stay null, as elements of a new array of
                        // arrays do.
                        l.columnOverrides = new GoalItemType[9][];
                        // Column 1 gets one Green item at 1.0f. The f suffix selects the float
                        // overload, as in randomDrops.
                        l.columnOverrides[1] = new GoalItemType[] { new GoalItemType(r.goalTypes.Green, 1.0f) };
                        // Columns 3 to 5 each get one ClamColorful item, with the middle column at
                        // .16f and the two beside it at .10f.
                        l.columnOverrides[3] = new GoalItemType[] { new GoalItemType(r.goalTypes.ClamColorful, .10f) };
                        l.columnOverrides[4] = new GoalItemType[] { new GoalItemType(r.goalTypes.ClamColorful, .16f) };
                        l.columnOverrides[5] = new GoalItemType[] { new GoalItemType(r.goalTypes.ClamColorful, .10f) };
                        // Column 7 mirrors column 1 with Green at 1.0f.
                        l.columnOverrides[7] = new GoalItemType[] { new GoalItemType(r.goalTypes.Green, 1.0f) };
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 427 is Bubble 32 with an AnyPrismatic drop of .33f.
      l = lvGoals[427];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 32)};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.AnyPrismatic, .33f)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 428 mixes two mermaid goals with Bubble and BottleMessage.
      l = lvGoals[428];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Bubble, 48),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 429 passes false for three mermaid goals and drops each at .04f.
      l = lvGoals[429];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 3, false),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 3, false),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 3, false),
                                                    new GoalItemType(r.goalTypes.Pearl, 45)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid1, .04f),
                                                                new GoalItemType(r.goalTypes.Mermaid2, .04f),
                                                                new GoalItemType(r.goalTypes.Mermaid3, .04f)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 430 pairs Pearl with BarnacleColored.
      l = lvGoals[430];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 60),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 431 pairs Bubble with Clamshell.
      l = lvGoals[431];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 62),
                                                    new GoalItemType(r.goalTypes.Clamshell, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 432 pairs Urchin with Clamshell.
      l = lvGoals[432];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 10),
                                                    new GoalItemType(r.goalTypes.Clamshell, 32)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 433 pairs RainbowStar4 with BottleMessage 50.
      l = lvGoals[433];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar4, 4),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 50)};

                        // The first Red drop. It is a goal type, separate from the Colors.Red
                        // listed in unColors below.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Red, .04f) };
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red};
   // Index 434 pairs Barnacle with Clamshell 54 and drops AnyPrismatic at 1f, the same value as
   // index 142.
   l = lvGoals[434];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 18),
                                                    new GoalItemType(r.goalTypes.Clamshell, 54)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, 1f) };
      // Index 435 mixes two mermaid goals with Barnacle and BabyFish.
      l = lvGoals[435];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2),
                                                    new GoalItemType(r.goalTypes.Barnacle, 16),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 436 pairs Bubble with Urchin.
    l = lvGoals[436];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 21),
                                                    new GoalItemType(r.goalTypes.Urchin, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 437 is ClamColorful 32 alone.
     l = lvGoals[437];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamColorful, 32)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 438 pairs Urchin with Clamshell.
       l = lvGoals[438];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 19),
                                                    new GoalItemType(r.goalTypes.Clamshell, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 439 pairs BabyFish with Clamshell.
       l = lvGoals[439];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 50),
                                                    new GoalItemType(r.goalTypes.Clamshell, 25)};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 440 lists Bubble, ClamColorful and BottleMessage at 36 each and sets
       // dropIfLessThanColumns.
       l = lvGoals[440];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 36),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 36)};
                        // Nine column slots of KeyValuePair<GoalType, int>. Slots not assigned
                        // below hold default(KeyValuePair<GoalType, int>), whose Value is 0.
                        l.dropIfLessThanColumns = new KeyValuePair<GoalType, int>[9];
                        // Column 1 pairs BottleMessage with 10, and column 8 below does the same.
                        l.dropIfLessThanColumns[1] = new KeyValuePair<GoalType, int>(r.goalTypes.BottleMessage, 10);
                        // Columns 4 and 5 both pair ClamColorful with 10.
                        l.dropIfLessThanColumns[4] = new KeyValuePair<GoalType, int>(r.goalTypes.ClamColorful, 10);
                        l.dropIfLessThanColumns[5] = new KeyValuePair<GoalType, int>(r.goalTypes.ClamColorful, 10);
                        l.dropIfLessThanColumns[8] = new KeyValuePair<GoalType, int>(r.goalTypes.BottleMessage, 10);
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 441 is Clamshell 40 alone.
      l = lvGoals[441];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 442 pairs BarnacleColored with Clamshell and sets no extras.
     l = lvGoals[442];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 9),
                                                    new GoalItemType(r.goalTypes.Clamshell, 45)};
      // Index 443 lists Urchin, Barnacle and ClamColorful.
      l = lvGoals[443];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 8),
                                                    new GoalItemType(r.goalTypes.Barnacle, 33),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 8)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 444 lists Bubble, Pearl and Urchin.
      l = lvGoals[444];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 66),
                                                    new GoalItemType(r.goalTypes.Pearl, 20),
                                                    new GoalItemType(r.goalTypes.Urchin, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 445 lists Bubble, BarnacleColored and Clamshell with all three colour arrays.
      l = lvGoals[445];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 51),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 18),
                                                    new GoalItemType(r.goalTypes.Clamshell, 33)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
                        // unColorsPrismatic holds only Orange here.
                        l.unColorsPrismatic = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
     // Index 446 mixes two mermaid goals with Bubble and BabyFish and sets no extras.
     l = lvGoals[446];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Bubble, 51),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40)};
      // Index 447 is RainbowStar5 3 alone.
      l = lvGoals[447];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 3)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 448 mixes three mermaid goals with Pearl.
      l = lvGoals[448];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                    new GoalItemType(r.goalTypes.Pearl, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 449 lists Bubble, Barnacle and Clamshell.
      l = lvGoals[449];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 28),
                                                    new GoalItemType(r.goalTypes.Barnacle, 24),
                                                    new GoalItemType(r.goalTypes.Clamshell, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 450 mixes three mermaid goals with ClamColorful.
      l = lvGoals[450];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 36)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 451 pairs Bubble with BarnacleColored.
      l = lvGoals[451];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 10),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 10)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 452 is BarnacleColored 26 alone.
     l = lvGoals[452];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 26)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 453 pairs RainbowStar5 with Clamshell.
      l = lvGoals[453];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 4),
                                                    new GoalItemType(r.goalTypes.Clamshell, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 454 lists Urchin, Trap, Clamshell and ClamColorful. Trap appears again long after
      // index 31, and its search answer stays 31.
      l = lvGoals[454];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 4),
                                                    new GoalItemType(r.goalTypes.Trap, 13),
                                                    new GoalItemType(r.goalTypes.Clamshell, 4),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 4)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
       // Index 455 pairs BabyFish with BottleMessage and drops BottleMessage at .175f.
       l = lvGoals[455];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 30),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 40)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.BottleMessage, .175f) };
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 456 pairs Pearl with Clamshell at 54 each.
     l = lvGoals[456];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 54),
                                                    new GoalItemType(r.goalTypes.Clamshell, 54)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 457 mixes three mermaid goals with Barnacle.
      l = lvGoals[457];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                    new GoalItemType(r.goalTypes.Barnacle, 36)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Red};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 458 lists four goals at 18 each.
    l = lvGoals[458];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 18),
                                                    new GoalItemType(r.goalTypes.Barnacle, 18),
                                                    new GoalItemType(r.goalTypes.Clamshell, 18),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 18)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Green, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 459 passes false for two mermaid goals and has three drops, including Clamshell at
     // .075f.
     l = lvGoals[459];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 5, false),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 5, false),
                                                    new GoalItemType(r.goalTypes.Green, 50),
                                                    new GoalItemType(r.goalTypes.Purple, 50)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid1, .025f),
                                                                new GoalItemType(r.goalTypes.Mermaid5, .025f),
                                                                new GoalItemType(r.goalTypes.Clamshell, .075f)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 460 sets unColorsPreStart but no unColors.
      l = lvGoals[460];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 41)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange};
      // Index 461 is BottleMessage 16 alone.
      l = lvGoals[461];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 462 lists Barnacle, BottleMessage, Red and Blue.
      l = lvGoals[462];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 24),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 9),
                                                    new GoalItemType(r.goalTypes.Red, 50),
                                                    new GoalItemType(r.goalTypes.Blue, 50)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 463 lists Bubble, BarnacleColored, BottleMessage and Red.
      l = lvGoals[463];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 9),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 8),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 8),
                                                    new GoalItemType(r.goalTypes.Red, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
     // Index 464 mixes two mermaid goals with Bubble and BottleMessage.
     l = lvGoals[464];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 3),
                                                    new GoalItemType(r.goalTypes.Bubble, 10),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 10)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red};
      // Index 465 lists three goals at 9 each.
      l = lvGoals[465];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 9),
                                                    new GoalItemType(r.goalTypes.Clamshell, 9),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 466 is BottleMessage 24 with three unColors entries.
     l = lvGoals[466];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 24)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red, Colors.Blue};
      // Index 467 pairs Bubble with BottleMessage.
      l = lvGoals[467];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 65),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 18)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 468 lists Bubble, Urchin, Yellow and Red.
      l = lvGoals[468];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 27),
                                                    new GoalItemType(r.goalTypes.Urchin, 18),
                                                    new GoalItemType(r.goalTypes.Yellow, 36),
                                                    new GoalItemType(r.goalTypes.Red, 36)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
    // Index 469 lists Urchin, Barnacle 2 and BabyFish.
    l = lvGoals[469];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 8),
                                                    new GoalItemType(r.goalTypes.Barnacle, 2),
                                                    new GoalItemType(r.goalTypes.BabyFish, 10)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 470 lists Mermaid4 8, Clamshell and PrismaticBlue.
      l = lvGoals[470];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 8),
                                                    new GoalItemType(r.goalTypes.Clamshell, 16),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 32)};
                        l.unColors = new ColorType[]{Colors.Orange};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
      // Index 471 lists Pearl, Barnacle and ClamColorful.
      l = lvGoals[471];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 20),
                                                    new GoalItemType(r.goalTypes.Barnacle, 5),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 6)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 472 lists Bubble, one RainbowStar4, Yellow and Green.
      l = lvGoals[472];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 15),
                                                    new GoalItemType(r.goalTypes.RainbowStar4, 1),
                                                    new GoalItemType(r.goalTypes.Yellow, 30),
                                                    new GoalItemType(r.goalTypes.Green, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
   // Index 473 passes true for two mermaid goals and groups them. The blank line below leaves l on
   // this slot.
   l = lvGoals[473];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 3, true),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 3, true),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 16)};

                        // BottleMessageSealed appears only in randomDrops, first here at .09f. The
                        // scan finds it after goals fail, so the search returns 473.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid1, .015f),
                                                                new GoalItemType(r.goalTypes.Mermaid2, .015f),
                                                                new GoalItemType(r.goalTypes.BottleMessageSealed, .09f)};
                        l.MermaidsAreGrouped = true;
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 474 lists BarnacleColored, BottleMessage and two prismatic goals, and drops
      // AnyPrismatic and BottleMessageSealed.
      l = lvGoals[474];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 22),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 22),
                                                    new GoalItemType(r.goalTypes.PrismaticRed, 44),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 44)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f),
                                                                new GoalItemType(r.goalTypes.BottleMessageSealed, .075f)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 475 lists Bubble, Barnacle and Clamshell.
      l = lvGoals[475];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 6),
                                                    new GoalItemType(r.goalTypes.Barnacle, 17),
                                                    new GoalItemType(r.goalTypes.Clamshell, 17)};
                        l.unColors = new ColorType[]{Colors.Purple};
      // Index 476 asks for Mermaid4 28 and also drops Mermaid4 at .10f.
      l = lvGoals[476];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 28),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 28),
                                                    new GoalItemType(r.goalTypes.PrismaticRed, 28)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid4, .10f),
                                                                new GoalItemType(r.goalTypes.AnyPrismatic, .50f)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Green, Colors.Purple};
      // Index 477 pairs BabyFish with ClamColorful.
      l = lvGoals[477];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 40),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 26)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 478 mixes two mermaid goals with Pearl and RainbowStar5.
      l = lvGoals[478];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 1),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1),
                                                    new GoalItemType(r.goalTypes.Pearl, 30),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 2)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 479 combines BottleMessage with three colour goals of 48.
      l = lvGoals[479];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 16),
                                                    new GoalItemType(r.goalTypes.Red, 48),
                                                    new GoalItemType(r.goalTypes.Blue, 48),
                                                    new GoalItemType(r.goalTypes.Green, 48)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Purple};
    // Index 480 lists Bubble, Urchin and BottleMessage.
    l = lvGoals[480];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 60),
                                                    new GoalItemType(r.goalTypes.Urchin, 8),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 9)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 481 lists Seaweed with a positive count, 15. The search for Seaweed still stops at
      // index 46.
      l = lvGoals[481];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                    new GoalItemType(r.goalTypes.Seaweed, 15)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
    // Index 482 lists Barnacle, Seaweed, Green and Orange.
    l = lvGoals[482];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 6),
                                                    new GoalItemType(r.goalTypes.Seaweed, 5),
                                                    new GoalItemType(r.goalTypes.Green, 40),
                                                    new GoalItemType(r.goalTypes.Orange, 40)};
                        l.unColors = new ColorType[]{Colors.Purple};
      // Index 483 pairs Bubble with Seaweed.
      l = lvGoals[483];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 13),
                                                    new GoalItemType(r.goalTypes.Seaweed, 9)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Green, Colors.Purple};
    // Index 484 lists Mermaid2 9, BottleMessage and PrismaticYellow.
    l = lvGoals[484];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 9),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 21),
                                                    new GoalItemType(r.goalTypes.PrismaticYellow, 21)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 485 lists Bubble, BabyFish 80 and ClamColorful.
      l = lvGoals[485];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24),
                                                    new GoalItemType(r.goalTypes.BabyFish, 80),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 24)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 486 lists Bubble, Clamshell, and Red and Blue at 75.
      l = lvGoals[486];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 17),
                                                    new GoalItemType(r.goalTypes.Clamshell, 6),
                                                    new GoalItemType(r.goalTypes.Red, 75),
                                                    new GoalItemType(r.goalTypes.Blue, 75)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
    // Index 487 lists Pearl, BottleMessage, Blue and Green.
    l = lvGoals[487];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 20),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 13),
                                                    new GoalItemType(r.goalTypes.Blue, 40),
                                                    new GoalItemType(r.goalTypes.Green, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 488 is Seaweed 7 alone.
    l = lvGoals[488];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Seaweed, 7)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 489 passes true for two mermaid goals, groups them, and drops both plus BottleMessage.
    l = lvGoals[489];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 4, true),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 4, true),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 22)};

                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid1, .015f),
                                                                new GoalItemType(r.goalTypes.Mermaid4, .015f),
                                                                new GoalItemType(r.goalTypes.BottleMessage, .08f)};
                        l.MermaidsAreGrouped = true;
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 490 lists Bubble, BarnacleColored 2, RainbowStar5 and BottleMessage.
    l = lvGoals[490];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 49),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 2),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 3),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 9)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 491 passes true for Mermaid2 but sets no MermaidsAreGrouped. The blank line below
     // leaves l on this slot.
     l = lvGoals[491];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 5, true),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 1),
                                                    new GoalItemType(r.goalTypes.Barnacle, 5),
                                                    new GoalItemType(r.goalTypes.Green, 40)};

       // Still written to lvGoals[491], since l has not moved; the shallow indentation has no
       // effect. The same holds for the unColors line below.
       l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, .02f)};
       l.unColors = new ColorType[]{Colors.Orange};
      // Index 492 lists Bubble 41, Clamshell 99, Seaweed 41 and Yellow 99, with a Clamshell drop
      // of .25f.
      l = lvGoals[492];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 41),
                                                    new GoalItemType(r.goalTypes.Clamshell, 99),
                                                    new GoalItemType(r.goalTypes.Seaweed, 41),
                                                    new GoalItemType(r.goalTypes.Yellow, 99)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .25f)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Green, Colors.Purple};

      // Index 493 asks for Mermaid5 10 with false and sets dropIfLessThanColumns on two columns.
      l = lvGoals[493];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 10, false),
                                                    new GoalItemType(r.goalTypes.Pearl, 40),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 20)};
                        // Only columns 6 and 7 are set, both to Mermaid5 with 2; the other seven
                        // slots keep the default pair.
                        l.dropIfLessThanColumns = new KeyValuePair<GoalType, int>[9];
                        l.dropIfLessThanColumns[6] = new KeyValuePair<GoalType, int>(r.goalTypes.Mermaid5, 2);
                        l.dropIfLessThanColumns[7] = new KeyValuePair<GoalType, int>(r.goalTypes.Mermaid5, 2);
                        // AnyPrismatic drops at .80f here.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .80f) };
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 494 lists three collectible goals and Yellow 66, with Blue, Green and Purple in
    // unColors.
    l = lvGoals[494];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 22),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 11),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 11),
                                                    new GoalItemType(r.goalTypes.Yellow, 66)};
                        l.unColors = new ColorType[]{Colors.Blue, Colors.Green, Colors.Purple};
     // Index 495 asks for a single Bubble alongside ClamColorful 36.
     l = lvGoals[495];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 1),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 36)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red};
     // Index 496 lists BabyFish, BottleMessage and two prismatic goals.
     l = lvGoals[496];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 40),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 16),
                                                    new GoalItemType(r.goalTypes.PrismaticYellow, 40),
                                                    new GoalItemType(r.goalTypes.PrismaticPurple, 40)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 497 lists two mermaid types and Seaweed, with no extras.
    l = lvGoals[497];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 5),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 4),
                                                    new GoalItemType(r.goalTypes.Seaweed, 27)};
     // Index 498 lists Bubble, BabyFish 80 and Clamshell.
     l = lvGoals[498];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 16),
                                                    new GoalItemType(r.goalTypes.BabyFish, 80),
                                                    new GoalItemType(r.goalTypes.Clamshell, 16)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 499 lists Pearl, BarnacleColored and Urchin.
    l = lvGoals[499];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 32),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 16),
                                                    new GoalItemType(r.goalTypes.Urchin, 8)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 500 lists Bubble, Urchin and BottleMessage.
     l = lvGoals[500];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.Urchin, 12),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 23)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red};
      // Index 501 is the only entry that lists Beluga, with count -1, so
      // FirstLevelWithGoalType(Beluga) returns 501.
      l = lvGoals[501];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24),
                                                    new GoalItemType(r.goalTypes.Beluga, -1)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 502 combines Bubble with Red and Blue.
      l = lvGoals[502];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40),
                                                    new GoalItemType(r.goalTypes.Red, 40),
                                                    new GoalItemType(r.goalTypes.Blue, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 503 lists Bubble, Barnacle, Yellow and Green.
      l = lvGoals[503];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30),
                                                    new GoalItemType(r.goalTypes.Barnacle, 30),
                                                    new GoalItemType(r.goalTypes.Yellow, 60),
                                                    new GoalItemType(r.goalTypes.Green, 60)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 504 mixes two mermaid goals with Bubble.
     l = lvGoals[504];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 4),
                                                    new GoalItemType(r.goalTypes.Bubble, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 505 lists Bubble, Barnacle and Clamshell 60, with a Clamshell drop.
     l = lvGoals[505];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30),
                                                    new GoalItemType(r.goalTypes.Barnacle, 6),
                                                    new GoalItemType(r.goalTypes.Clamshell, 60)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .15f) };
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 506 pairs Bubble with Seaweed.
      l = lvGoals[506];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30),
                                                    new GoalItemType(r.goalTypes.Seaweed, 17)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 507 lists BarnacleColored, BottleMessage, Blue and Purple.
      l = lvGoals[507];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 5),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 30),
                                                    new GoalItemType(r.goalTypes.Blue, 50),
                                                    new GoalItemType(r.goalTypes.Purple, 50)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Yellow};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 508 pairs RainbowStar5 with BabyFish.
      l = lvGoals[508];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 2),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 509 pairs Mermaid1 with BottleMessage.
      l = lvGoals[509];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 25)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow};
    // Index 510 lists Bubble, ClamColorful and PrismaticBlue, with an AnyPrismatic drop and one
    // column override.
    l = lvGoals[510];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 60),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 27),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 20)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .33f) };
                        // Nine slots again, but only column 1 is filled. The other eight stay
                        // null.
                        l.columnOverrides = new GoalItemType[9][];
                        // Column 1 holds two items, Red at .50f and Yellow at 1.0f, in that order
                        // in one array.
                        l.columnOverrides[1] = new GoalItemType[] { new GoalItemType(r.goalTypes.Red, .50f),
                                                                    new GoalItemType(r.goalTypes.Yellow, 1.0f)};

                        l.unColors = new ColorType[]{Colors.Purple};
      // Index 511 lists Mermaid2 12, Pearl and Clamshell.
      l = lvGoals[511];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 12),
                                                    new GoalItemType(r.goalTypes.Pearl, 24),
                                                    new GoalItemType(r.goalTypes.Clamshell, 18)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
    // Index 512 is Urchin 36 alone.
    l = lvGoals[512];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 36)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 513 is Bubble 30 with a four-colour unColorsPreStart and a three-colour unColors.
      l = lvGoals[513];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green, Colors.Blue};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
    // Index 514 pairs Bubble with Urchin.
    l = lvGoals[514];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 50),
                                                    new GoalItemType(r.goalTypes.Urchin, 24)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
     // Index 515 lists BarnacleColored, BabyFish, BottleMessage and Yellow.
     l = lvGoals[515];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 9),
                                                    new GoalItemType(r.goalTypes.BabyFish, 40),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 9),
                                                    new GoalItemType(r.goalTypes.Yellow, 60)};
                        l.unColors = new ColorType[]{Colors.Blue, Colors.Green};
    // Index 516 lists RainbowStar5, Barnacle and BottleMessage.
    l = lvGoals[516];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 2),
                                                    new GoalItemType(r.goalTypes.Barnacle, 3),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 517 pairs Bubble with BottleMessage and has four unColors entries.
    l = lvGoals[517];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 15),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 35)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Green, Colors.Purple};

     // Index 518 lists Mermaid3, ClamColorful, Seaweed and Blue.
     l = lvGoals[518];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 8),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 8),
                                                    new GoalItemType(r.goalTypes.Seaweed, 8),
                                                    new GoalItemType(r.goalTypes.Blue, 18)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Green, Colors.Purple, Colors.Blue};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Green, Colors.Purple};
      // Index 519 asks for Mermaid5 10 with false and puts Mermaid5 overrides in the even-numbered
      // columns.
      l = lvGoals[519];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 10, false),
                                                    new GoalItemType(r.goalTypes.Clamshell, 20),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 40)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .40f) };
                        // Columns 0, 2, 4, 6 and 8 are filled below; the odd-numbered columns stay
                        // null.
                        l.columnOverrides = new GoalItemType[9][];
                        // The outer columns 0 and 8 use .015f, and columns 2, 4 and 6 use .020f.
                        l.columnOverrides[0] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid5, .015f) };
                        l.columnOverrides[2] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid5, .020f) };
                        l.columnOverrides[4] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid5, .020f) };
                        l.columnOverrides[6] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid5, .020f) };
                        l.columnOverrides[8] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid5, .015f) };
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 520 pairs Bubble with Urchin and drops Urchin at .075f. The Urchin search answer
      // stays 91.
      l = lvGoals[520];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.Urchin, 27)};
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, .075f)};
                        l.unColorsPreStart = new ColorType[]{Colors.Purple, Colors.Orange};
                        l.unColors = new ColorType[]{Colors.Purple};
    // Index 521 lists Barnacle and two prismatic goals at 15.
    l = lvGoals[521];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 15),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 15),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 15)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
     // Index 522 lists ClamColorful, Seaweed and Red 66.
     l = lvGoals[522];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamColorful, 22),
                                                    new GoalItemType(r.goalTypes.Seaweed, 18),
                                                    new GoalItemType(r.goalTypes.Red, 66)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
    // Index 523 lists Mermaid4 16, Bubble and Pearl.
    l = lvGoals[523];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 16),
                                                    new GoalItemType(r.goalTypes.Bubble, 34),
                                                    new GoalItemType(r.goalTypes.Pearl, 16)};
                        l.unColorsPreStart = new ColorType[]{Colors.Red, Colors.Orange, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
    // Index 524 is BottleMessage 45 alone.
    l = lvGoals[524];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 45)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 525 pairs Mermaid1 with BottleMessage.
      l = lvGoals[525];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 3),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 11)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Yellow};
     // Index 526 pairs Bubble with Clamshell.
     l = lvGoals[526];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 50),
                                                    new GoalItemType(r.goalTypes.Clamshell, 42)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Green, Colors.Blue, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
     // Index 527 pairs Mermaid2 with BabyFish.
     l = lvGoals[527];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2),
                                                    new GoalItemType(r.goalTypes.BabyFish, 60)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 528 lists Bubble, Barnacle and Clamshell.
    l = lvGoals[528];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30),
                                                    new GoalItemType(r.goalTypes.Barnacle, 5),
                                                    new GoalItemType(r.goalTypes.Clamshell, 30)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 529 pairs BarnacleColored with Urchin.
    l = lvGoals[529];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 6),
                                                    new GoalItemType(r.goalTypes.Urchin, 9)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red};
    // Index 530 asks for 3 Bubble and 9 Pearl.
    l = lvGoals[530];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 3),
                                                    new GoalItemType(r.goalTypes.Pearl, 9)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red};
     // Index 531 pairs ClamColorful 90 with BottleMessage.
     l = lvGoals[531];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamColorful, 90),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 36)};
                        // The first appearance of ClamGreen and the only one of ClamRed, both in
                        // randomDrops, so the search returns 531 for each.
                        l.randomDrops = new GoalItemType[]{new GoalItemType(r.goalTypes.ClamGreen, .08f),
                                                            new GoalItemType(r.goalTypes.ClamRed, .08f)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Purple, Colors.Blue};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Purple};
      // Index 532 lists Mermaid3, Mermaid5, Urchin and Seaweed.
      l = lvGoals[532];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 6),
                                                    new GoalItemType(r.goalTypes.Urchin, 11),
                                                    new GoalItemType(r.goalTypes.Seaweed, 20)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 533 lists Bubble, Barnacle and Clamshell.
      l = lvGoals[533];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24),
                                                    new GoalItemType(r.goalTypes.Barnacle, 12),
                                                    new GoalItemType(r.goalTypes.Clamshell, 24)};
                        l.unColors = new ColorType[]{Colors.Orange};
      // Index 534 lists Bubble, BarnacleColored, Blue and Green.
      l = lvGoals[534];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 24),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 16),
                                                    new GoalItemType(r.goalTypes.Blue, 60),
                                                    new GoalItemType(r.goalTypes.Green, 60)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Red};
    // Index 535 pairs BabyFish with ClamColorful.
    l = lvGoals[535];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 80),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 32)};
                        l.unColorsPreStart = new ColorType[]{Colors.Red, Colors.Orange, Colors.Blue, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange};
      // Index 536 pairs Bubble with Pearl.
      l = lvGoals[536];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 20),
                                                    new GoalItemType(r.goalTypes.Pearl, 15)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange};
      // Index 537 is RainbowStar5 4 alone.
      l = lvGoals[537];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 4)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 538 pairs Urchin with Clamshell 64 and drops Clamshell.
    l = lvGoals[538];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 16),
                                                    new GoalItemType(r.goalTypes.Clamshell, 64)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .20f) };
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange};
     // Index 539 pairs Mermaid4 14 with Bubble.
     l = lvGoals[539];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 14),
                                                    new GoalItemType(r.goalTypes.Bubble, 28)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 540 lists BottleMessage and three prismatic goals.
     l = lvGoals[540];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 13),
                                                    new GoalItemType(r.goalTypes.PrismaticYellow, 28),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 28),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 28)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .50f) };
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange, Colors.Purple};
      // Index 541 is the first to list BabyFishColorful, a separate member from BabyFish, so the
      // search returns 541 for it and 166 for BabyFish.
      l = lvGoals[541];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFishColorful, 40)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 542 lists Barnacle, BabyFishColorful, Red and Green.
      l = lvGoals[542];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 3),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 40),
                                                    new GoalItemType(r.goalTypes.Red, 60),
                                                    new GoalItemType(r.goalTypes.Green, 60)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
     // Index 543 lists three mermaid types at 4 and BabyFishColorful 90.
     l = lvGoals[543];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 4),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 4),
                                                    new GoalItemType(r.goalTypes.Mermaid3, 4),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 90)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow};
      // Index 544 lists Bubble, BarnacleColored, Barnacle and BabyFishColorful.
      l = lvGoals[544];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 26),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 18),
                                                    new GoalItemType(r.goalTypes.Barnacle, 8),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 30)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
     // Index 545 pairs BabyFishColorful with BottleMessage.
     l = lvGoals[545];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFishColorful, 40),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 17)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Yellow, Colors.Green, Colors.Purple};
    // Index 546 pairs Bubble with BottleMessage and drops BottleMessageSealed at .06f.
    l = lvGoals[546];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 35),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 35)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.BottleMessageSealed, .06f)};
                        l.unColors = new ColorType[]{Colors.Orange};
     // Index 547 pairs Bubble with Urchin.
     l = lvGoals[547];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 64),
                                                    new GoalItemType(r.goalTypes.Urchin, 36)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
     // Index 548 lists BabyFishColorful, ClamColorful and two prismatic goals.
     l = lvGoals[548];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFishColorful, 20),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 26),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 30),
                                                    new GoalItemType(r.goalTypes.PrismaticPurple, 30)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .15f) };
                        l.unColorsPrismatic = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green };
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 549 lists Mermaid4, Bubble and BottleMessage 72, with three column overrides.
    l = lvGoals[549];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 6),
                                                    new GoalItemType(r.goalTypes.Bubble, 54),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 72)};
                        // Columns 1, 4 and 7 are filled below, each with the same two items; the
                        // other six slots stay null.
                        l.columnOverrides = new GoalItemType[9][];
                        // Each filled column lists Mermaid4 at .04f followed by BottleMessage at
                        // 1.0f.
                        l.columnOverrides[1] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid4, .04f),
                                                                    new GoalItemType(r.goalTypes.BottleMessage, 1.0f)};
                        l.columnOverrides[4] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid4, .04f),
                                                                    new GoalItemType(r.goalTypes.BottleMessage, 1.0f)};
                        l.columnOverrides[7] = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid4, .04f),
                                                                    new GoalItemType(r.goalTypes.BottleMessage, 1.0f)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
       // Index 550 pairs Pearl 100 with ClamColorful 50.
       l = lvGoals[550];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 100),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 50)};
                        // The search does not read this array. ClamPurple and ClamBlue appear
                        // nowhere else in the table, so FirstLevelWithGoalType returns the
                        // fallback 0 for both.
                        l.dropIfLessThanColumns = new KeyValuePair<GoalType, int>[9];
                        // Column 1 uses ClamPurple and column 7 uses ClamBlue, each with 10.
                        l.dropIfLessThanColumns[1] = new KeyValuePair<GoalType, int>(r.goalTypes.ClamPurple, 10);
                        l.dropIfLessThanColumns[7] = new KeyValuePair<GoalType, int>(r.goalTypes.ClamBlue, 10);
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
      // Index 551 pairs BarnacleColored with BottleMessage.
      l = lvGoals[551];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 20),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 20)};
                        l.unColorsPreStart = new ColorType[]{Colors.Orange, Colors.Purple, Colors.Green};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
     // Index 552 lists Bubble, BarnacleColored and Clamshell.
     l = lvGoals[552];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 23),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 6),
                                                    new GoalItemType(r.goalTypes.Clamshell, 12)};
                        l.unColors = new ColorType[]{Colors.Orange};
    // Index 553 pairs Mermaid5 with BabyFishColorful and has four unColors entries.
    l = lvGoals[553];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 8),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 40)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow, Colors.Purple};
      // Index 554 pairs BabyFish with BabyFishColorful; each matches only its own member.
      l = lvGoals[554];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFish, 20),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 80)};
                        l.unColors = new ColorType[]{Colors.Orange, Colors.Purple};
      // Index 555 pairs Mermaid3 with Bubble.
      l = lvGoals[555];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 2),
                                                    new GoalItemType(r.goalTypes.Bubble, 15)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Blue};
      // Index 556 pairs Pearl with Clamshell.
      l = lvGoals[556];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 20),
                                                    new GoalItemType(r.goalTypes.Clamshell, 30)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Blue};
       // Index 557 lists RainbowStar5, Clamshell and Blue, with a Clamshell drop.
       l = lvGoals[557];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar5, 3),
                                                    new GoalItemType(r.goalTypes.Clamshell, 35),
                                                    new GoalItemType(r.goalTypes.Blue, 30)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .075f) };
                        l.unColors = new ColorType[]{Colors.Red};
       // Index 558 pairs Urchin with BabyFishColorful.
       l = lvGoals[558];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 8),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 30)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Green};
     // Index 559 lists Bubble, BottleMessage and two prismatic goals.
     l = lvGoals[559];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 28),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 26),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 18),
                                                    new GoalItemType(r.goalTypes.PrismaticPurple, 18)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .28f) };
                        l.unColors = new ColorType[]{Colors.Red};
      // Index 560 pairs Bubble with Urchin and has four unColors entries.
      l = lvGoals[560];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 40),
                                                    new GoalItemType(r.goalTypes.Urchin, 5)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange, Colors.Green, Colors.Blue};
    // Index 561 lists two mermaid types at 6, Pearl and ClamColorful.
    l = lvGoals[561];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 6),
                                                    new GoalItemType(r.goalTypes.Mermaid5, 6),
                                                    new GoalItemType(r.goalTypes.Pearl, 16),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 32)};
                        l.unColors = new ColorType[]{Colors.Yellow, Colors.Blue};
    // Index 562 lists Mermaid1 7, Bubble and BottleMessage.
    l = lvGoals[562];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 7),
                                                    new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 36)};
                        l.unColors = new ColorType[]{Colors.Green};
      // Index 563 lists BarnacleColored, Clamshell and two prismatic goals, with two drops.
      l = lvGoals[563];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 8),
                                                    new GoalItemType(r.goalTypes.Clamshell, 36),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 48),
                                                    new GoalItemType(r.goalTypes.PrismaticPurple, 48)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .10f),
                                                                new GoalItemType(r.goalTypes.AnyPrismatic, .33f)};
                        l.unColors = new ColorType[]{Colors.Yellow};
                        l.unColorsPrismatic = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green};
    // Index 564 lists Bubble, Barnacle and two prismatic goals, and sets unColorsPrismatic but no
    // unColors.
    l = lvGoals[564];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 47),
                                                    new GoalItemType(r.goalTypes.Barnacle, 2),
                                                    new GoalItemType(r.goalTypes.PrismaticPurple, 24),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 24)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .25f) };
                        l.unColorsPrismatic = new ColorType[] { Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green};
    // Index 565 lists Bubble, Pearl 60 and Seaweed.
    l = lvGoals[565];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 49),
                                                    new GoalItemType(r.goalTypes.Pearl, 60),
                                                    new GoalItemType(r.goalTypes.Seaweed, 14)};
                        l.unColors = new ColorType[]{Colors.Blue};
     // Index 566 pairs Barnacle with Clamshell.
     l = lvGoals[566];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Barnacle, 9),
                                                    new GoalItemType(r.goalTypes.Clamshell, 18)};
                        l.unColors = new ColorType[]{Colors.Red};
    // Index 567 pairs BabyFishColorful with BottleMessage.
    l = lvGoals[567];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BabyFishColorful, 40),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 18)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Green};
      // Index 568 is BottleMessage 32 alone.
      l = lvGoals[568];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BottleMessage, 32)};
                        l.unColors = new ColorType[]{Colors.Green, Colors.Purple};
     // Index 569 is RainbowStar4 9 alone.
     l = lvGoals[569];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar4, 9)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
      // Index 570 lists Mermaid3, Bubble and Barnacle.
      l = lvGoals[570];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 5),
                                                    new GoalItemType(r.goalTypes.Bubble, 56),
                                                    new GoalItemType(r.goalTypes.Barnacle, 7)};
                        l.unColors = new ColorType[]{Colors.Blue};
      // Index 571 pairs Urchin with BabyFishColorful.
      l = lvGoals[571];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 15),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 40)};
                        l.unColors = new ColorType[]{Colors.Green, Colors.Red};
     // Index 572 pairs Bubble with Urchin.
     l = lvGoals[572];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 30),
                                                    new GoalItemType(r.goalTypes.Urchin, 19)};
                        l.unColors = new ColorType[]{Colors.Green};
     // Index 573 lists Mermaid4, Bubble, Urchin and Clamshell 72, with a Clamshell drop of .166f.
     l = lvGoals[573];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 8),
                                                    new GoalItemType(r.goalTypes.Bubble, 36),
                                                    new GoalItemType(r.goalTypes.Urchin, 9),
                                                    new GoalItemType(r.goalTypes.Clamshell, 72)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .166f) };
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow, Colors.Blue};
      // Index 574 pairs Pearl with BabyFishColorful and drops the Purple goal type.
      l = lvGoals[574];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 30),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 60)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Purple, .14f) };
                        l.unColors = new ColorType[]{Colors.Yellow};
    // Index 575 pairs Bubble with BottleMessage and has four unColors entries.
    l = lvGoals[575];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 21),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 21)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green};
      // Index 576 pairs RainbowStar4 with Clamshell.
      l = lvGoals[576];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.RainbowStar4, 2),
                                                    new GoalItemType(r.goalTypes.Clamshell, 15)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
      // Index 577 pairs Mermaid2 16 with Urchin.
      l = lvGoals[577];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 16),
                                                    new GoalItemType(r.goalTypes.Urchin, 20)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Purple};
      // Index 578 lists Bubble, BabyFish and ClamColorful.
      l = lvGoals[578];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 16),
                                                    new GoalItemType(r.goalTypes.BabyFish, 30),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 24)};
                        l.unColors = new ColorType[]{Colors.Yellow, Colors.Blue};
    // Index 579 lists BarnacleColored, ClamColorful and two prismatic goals.
    l = lvGoals[579];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 17),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 51),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 34),
                                                    new GoalItemType(r.goalTypes.PrismaticYellow, 34)};
                        // Three drops. ClamYellow first appears here, so the search returns 579
                        // for it; ClamGreen was already found at 531.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .22f),
                                                                new GoalItemType(r.goalTypes.ClamYellow, .08f),
                                                                new GoalItemType(r.goalTypes.ClamGreen, .08f)};
                        l.unColorsPrismatic = new ColorType[]{Colors.Red, Colors.Orange, Colors.Blue, Colors.Purple};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange};
      // Index 580 lists Mermaid1 28, Bubble 54 and Orange 108, with a Mermaid1 drop.
      l = lvGoals[580];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 28),
                                                    new GoalItemType(r.goalTypes.Bubble, 54),
                                                    new GoalItemType(r.goalTypes.Orange, 108)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid1, .06f) };
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow, Colors.Blue};
     // Index 581 is the first to list Anemone, so FirstLevelWithGoalType(Anemone) returns 581.
     l = lvGoals[581];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Anemone, 22)};
                        l.unColors = new ColorType[]{Colors.Green};
      // Index 582 pairs Anemone with Barnacle.
      l = lvGoals[582];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Anemone, 27),
                                                    new GoalItemType(r.goalTypes.Barnacle, 36)};
                        l.unColors = new ColorType[]{Colors.Green};
      // Index 583 lists Bubble, Anemone and Barnacle.
      l = lvGoals[583];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 34),
                                                    new GoalItemType(r.goalTypes.Anemone, 34),
                                                    new GoalItemType(r.goalTypes.Barnacle, 9)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Green};
      // Index 584 pairs Pearl with Anemone.
      l = lvGoals[584];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Pearl, 64),
                                                    new GoalItemType(r.goalTypes.Anemone, 32)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow, Colors.Blue};
      // Index 585 passes true for Mermaid4 12 but sets no MermaidsAreGrouped, and drops Mermaid4
      // at .03f.
      l = lvGoals[585];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid4, 12, true),
                                                    new GoalItemType(r.goalTypes.Anemone, 33)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Mermaid4, .03f)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow, Colors.Blue};
      // Index 586 lists Bubble 81, BottleMessage and two prismatic goals, with unColorsPreStart
      // and unColorsPrismatic but no unColors.
      l = lvGoals[586];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 81),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 27),
                                                    new GoalItemType(r.goalTypes.PrismaticYellow, 40),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 40)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .26f) };
                        l.unColorsPreStart = new ColorType[]{Colors.Red};
                        l.unColorsPrismatic = new ColorType[]{Colors.Red, Colors.Orange, Colors.Blue, Colors.Purple};
     // Index 587 lists Mermaid1, ClamColorful and BottleMessage.
     l = lvGoals[587];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid1, 2),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 19),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 16)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
    // Index 588 pairs Bubble with Anemone.
    l = lvGoals[588];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 45),
                                                    new GoalItemType(r.goalTypes.Anemone, 4)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow, Colors.Blue};
      // Index 589 pairs BarnacleColored with BabyFish.
      l = lvGoals[589];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 12),
                                                    new GoalItemType(r.goalTypes.BabyFish, 30)};
                        l.unColors = new ColorType[]{Colors.Green, Colors.Blue, Colors.Purple};
      // Index 590 lists Bubble, BarnacleColored and BottleMessage.
      l = lvGoals[590];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 34),
                                                    new GoalItemType(r.goalTypes.BarnacleColored, 13),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 10)};
                        l.unColors = new ColorType[]{Colors.Red};
      // Index 591 pairs Urchin with BottleMessage.
      l = lvGoals[591];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Urchin, 18),
                                                    new GoalItemType(r.goalTypes.BottleMessage, 18)};
                        l.unColors = new ColorType[]{Colors.Red};
     // Index 592 lists three goals at 10 each.
     l = lvGoals[592];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 10),
                                                    new GoalItemType(r.goalTypes.Clamshell, 10),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 10)};
                        l.unColors = new ColorType[]{Colors.Red};
    // Index 593 lists Bubble, Barnacle and BabyFishColorful.
    l = lvGoals[593];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 25),
                                                    new GoalItemType(r.goalTypes.Barnacle, 11),
                                                    new GoalItemType(r.goalTypes.BabyFishColorful, 20)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
     // Index 594 lists Mermaid5, Anemone and two prismatic goals.
     l = lvGoals[594];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid5, 7),
                                                    new GoalItemType(r.goalTypes.Anemone, 17),
                                                    new GoalItemType(r.goalTypes.PrismaticGreen, 35),
                                                    new GoalItemType(r.goalTypes.PrismaticBlue, 35)};
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.AnyPrismatic, .17f) };
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
                        l.unColorsPrismatic = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow, Colors.Purple};
      // Index 595 lists Bubble, ClamColorful and Seaweed.
      l = lvGoals[595];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 33),
                                                    new GoalItemType(r.goalTypes.ClamColorful, 24),
                                                    new GoalItemType(r.goalTypes.Seaweed, 24)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
      // Index 596 passes true for two mermaid goals but sets no MermaidsAreGrouped.
      l = lvGoals[596];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid2, 2, true),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 2, true),
                                                    new GoalItemType(r.goalTypes.Bubble, 55),
                                                    new GoalItemType(r.goalTypes.RainbowStar5, 2)};
                        l.unColors = new ColorType[]{Colors.Red};
     // Index 597 lists BarnacleColored, Clamshell, Orange and Green.
     l = lvGoals[597];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.BarnacleColored, 4),
                                                    new GoalItemType(r.goalTypes.Clamshell, 30),
                                                    new GoalItemType(r.goalTypes.Orange, 60),
                                                    new GoalItemType(r.goalTypes.Green, 60)};
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
    // Index 598 passes false for Mermaid3 and true for Mermaid2 and Mermaid4 in one goals array,
    // and groups the level.
    l = lvGoals[598];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Mermaid3, 1, false),
                                                    new GoalItemType(r.goalTypes.Mermaid2, 1, true),
                                                    new GoalItemType(r.goalTypes.Mermaid4, 1, true),
                                                    new GoalItemType(r.goalTypes.Pearl, 50)};
                        l.MermaidsAreGrouped = true;
                        l.unColors = new ColorType[]{Colors.Red, Colors.Yellow};
      // Index 599 pairs Bubble 75 with Anemone and sets no extras.
      l = lvGoals[599];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Bubble, 75),
                                                    new GoalItemType(r.goalTypes.Anemone, 9)};
      // Index 600 is the last slot, which exists only because numLevels is 600 and the array holds
      // numLevels + 1 entries. With a smaller numLevels this line would throw
      // IndexOutOfRangeException.
      l = lvGoals[600];l.goals = new GoalItemType[]{new GoalItemType(r.goalTypes.Clamshell, 600)};
                        // The Clamshell drop here is .48f. Clamshell's search answer stays 9.
                        l.randomDrops = new GoalItemType[] { new GoalItemType(r.goalTypes.Clamshell, .48f) };
                        // Four unColors entries close the table. The method returns after this
                        // block with l still referring to lvGoals[600].
                        l.unColors = new ColorType[]{Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green};
    }

}
