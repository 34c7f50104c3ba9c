/*
 * Picks a hint to show the player. It first scores the fish tiles already on the board (sideways
 * and upward swordfish, puffer, octopus) by how many current goals each would clear, and flashes
 * the best one. If none scores above zero, it scores each unlocked booster against the board
 * instead, then highlights the winning booster toggle and its target tiles. The scoring steps
 * share a running best count and best candidate through ref parameters and run in a fixed order.
 * Because each step needs a strictly higher count, a tie keeps the candidate found earlier. Board
 * scans treat each child of r.levelLoader.baseT as a column Transform whose children are tiles.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoosterHints : MonoBehaviour
{
    private GlobalRefs r;
    private BoosterHub hub;
    /// <summary>
    /// Overwritten by every HighlightTile call, so it only ever holds the Glowable of the most
    /// recently flashed tile.
    /// </summary>
    private Glowable glower;

    /// <summary>
    /// Reused buffer that TileUtil.UpdateActiveFishTiles refills on each extant-hint pass, so no
    /// new list is made per hint.
    /// </summary>
    private List<FishTile> fishTiles = new List<FishTile>();
    /// <summary>
    /// Box size passed to TileUtil.AllTilesInBox for row scans: 16 layout units across and zero
    /// tall.
    /// </summary>
    private Vector2 boxRow = new Vector2(16 * LayoutUtil.UnitScale, 0);

    //=====================================================

    private void Awake()
    {
        r = Util.GlobalRefs();
        // Toggle lookups for highlighting go through this hub, while lock state and boost checks
        // read r.boosterHub.
        hub = GetComponent<BoosterHub>();
    }

    //=====================================================

    public bool TryShowExtantBoosterHint()
    {
        GameObject bestExtantFishGO = null;
        int highestCount = 0;

        // Refreshed before scoring so fish tiles created or used since the last hint are counted
        // correctly.
        TileUtil.UpdateActiveFishTiles(fishTiles);

        if (fishTiles.Count > 0)
        {
            // The count starts at 0, so a fish that would clear no goals is never picked. On a tie
            // the earlier check in this order wins, with sideways swordfish first.
            CheckExtantSwordSideways(ref highestCount, ref bestExtantFishGO, fishTiles);
            CheckExtantSwordUpwards(ref highestCount, ref bestExtantFishGO, fishTiles);
            CheckExtantPuffer(ref highestCount, ref bestExtantFishGO, fishTiles);
            CheckExtantOctopus(ref highestCount, ref bestExtantFishGO, fishTiles);
        }

        // A null here means no fish on the board would clear a goal. The false return tells
        // TryShowBoosterHint to fall back to booster hints.
        if (bestExtantFishGO != null)
        {
            HighlightTile(bestExtantFishGO);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fish already on the board take priority, and booster hints are only scored when no extant
    /// fish is useful.
    /// </summary>
    public void TryShowBoosterHint()
    {
        if (TryShowExtantBoosterHint()) { return; }

        BoostType bestBoost = null;
        int highestCount = 0;

        // The narwhal runs first and can only score 1. A swordfish or octopus that reaches 2 or
        // more replaces it, but at exactly 1 the narwhal keeps the hint because later checks need
        // a strictly higher count.
        CheckNarwhal(ref bestBoost, ref highestCount);

        List<GameObject> bestSwordRow = null;
        CheckSwordSideways(ref bestBoost, ref highestCount, ref bestSwordRow);

        Transform bestSwordCol = null;
        CheckSwordUpwards(ref bestBoost, ref highestCount, ref bestSwordCol);

        List<GameObject> octosBestGoals = null;
        CheckOctopus(ref bestBoost, ref highestCount, ref octosBestGoals);

        // The winner is matched by reference against the shared boost assets. If every check
        // scored 0, bestBoost stays null and no hint is shown.
        if (bestBoost == r.boosts.Narwhal) { ShowNarwhalHint(); }
        else if (bestBoost == r.boosts.SwordfishSideways) { ShowSwordSidewaysHint(bestSwordRow); }
        else if (bestBoost == r.boosts.SwordfishUpwards) { ShowSwordUpwardsHint(bestSwordCol); }
        else if (bestBoost == r.boosts.Octopus) { ShowOctopusHint(octosBestGoals); }
    }

    private void CheckExtantSwordSideways(ref int highestCount, ref GameObject bestExtantFishGO, List<FishTile> allFishTiles)
    {
        foreach (var fish in allFishTiles)
        {
            if (fish.swordfish && !fish.swordfish.isVertical)
            {
                // Scores the horizontal row the fish sits in, using the row box at the fish's
                // position.
                List<GameObject> tilesInBox = TileUtil.AllTilesInBox(fish.transform.position, boxRow);
                int currentCount = FishableGoalsIn(tilesInBox).Count;
                if (currentCount > highestCount)
                {
                    bestExtantFishGO = fish.gameObject;
                    highestCount = currentCount;
                }
            }
        }
    }

    private void CheckExtantSwordUpwards(ref int highestCount, ref GameObject bestExtantFishGO, List<FishTile> allFishTiles)
    {
        foreach (var fish in allFishTiles)
        {
            if (fish.swordfish && fish.swordfish.isVertical)
            {
                // A vertical swordfish is scored by the column Transform that parents it.
                Transform colT = fish.transform.parent;
                int currentCount = FishableGoalsInTransform(colT).Count;
                if (currentCount > highestCount)
                {
                    bestExtantFishGO = fish.gameObject;
                    highestCount = currentCount;
                }
            }
        }
    }

    private void CheckExtantPuffer(ref int highestCount, ref GameObject bestExtantFishGO, List<FishTile> allFishTiles)
    {
        foreach (var fish in allFishTiles)
        {
            if (fish.puffer)
            {
                // A puffer is scored by the goal tiles in its 3x3 box.
                List<GameObject> pufferVictims = fish.puffer.TilesIn3x3Box();
                int currentCount = FishableGoalsIn(pufferVictims).Count;
                if (currentCount > highestCount)
                {
                    bestExtantFishGO = fish.gameObject;
                    highestCount = currentCount;
                }
            }
        }
    }

    private void CheckExtantOctopus(ref int highestCount, ref GameObject bestExtantFishGO, List<FishTile> allFishTiles)
    {
        foreach (var fish in allFishTiles)
        {
            if (fish.octopus)
            {
                Colorable octopusColorable = fish.GetComponent<Colorable>();
                // Only unfinished, colored-matchable goals whose color matches this octopus are
                // considered.
                foreach (GoalItemType goalItem in r.goalMG.goalItems)
                {
                    if (goalItem.numLeft > 0 && r.goalTypes.GoalTypeIsColoredMatchable(goalItem.goalType) && octopusColorable.color == goalItem.goalType.color)
                    {
                        List<GameObject> allTilesForGoalType = TileUtil.AllTilesOfGoalType(goalItem.goalType);
                        // Capped by how many of the goal are still needed. For example, with 4
                        // left and 7 matching tiles on the board, the score is 4.
                        int currentCount = Mathf.Min(goalItem.numLeft, allTilesForGoalType.Count);
                        if (currentCount > highestCount)
                        {
                            bestExtantFishGO = fish.gameObject;
                            highestCount = currentCount;
                        }
                    }
                }
            }
        }
    }

    private void CheckNarwhal(ref BoostType bestBoost, ref int highestCount)
    {
        // Skipped once anything has scored, which keeps the narwhal as the lowest-priority
        // fallback.
        if (highestCount > 0) { return; }
        // The booster index stands for the boost being scored here: 0 narwhal, 1 sideways, 2
        // upwards, 3 octopus. So the order of BoosterToggle children under BoosterHub has to
        // match.
        if (!r.boosterHub.boosters[0].Locked)
        {
            if (AtLeastOneNarwhalableGoal())
            {
                bestBoost = r.boosts.Narwhal;
                highestCount = 1;
            }
        }
    }

    private void CheckSwordSideways(ref BoostType bestBoost, ref int highestCount, ref List<GameObject> bestSwordRow)
    {
        if (!r.boosterHub.boosters[1].Locked)
        {
            // The row is written back even if it loses. It is only read when SwordfishSideways
            // ends up as bestBoost.
            bestSwordRow = BestSwordfishRow();
            int currentCount = FishableGoalsIn(bestSwordRow).Count;
            if (currentCount > highestCount)
            {
                bestBoost = r.boosts.SwordfishSideways;
                highestCount = currentCount;
            }
        }
    }

    private void CheckSwordUpwards(ref BoostType bestBoost, ref int highestCount, ref Transform bestSwordCol)
    {
        if (!r.boosterHub.boosters[2].Locked)
        {
            bestSwordCol = BestSwordfishColumn();
            int currentCount = FishableGoalsInTransform(bestSwordCol).Count;
            if (currentCount > highestCount)
            {
                bestBoost = r.boosts.SwordfishUpwards;
                highestCount = currentCount;
            }
        }
    }

    private void CheckOctopus(ref BoostType bestBoost, ref int highestCount, ref List<GameObject> octosBestGoals)
    {
        if (!r.boosterHub.boosters[3].Locked)
        {
            int currentCount;
            // The count is the smaller of numLeft and the source-fishable tiles for the best
            // colored goal.
            octosBestGoals = OctosBestMatchableGoals(out currentCount);
            if (currentCount > highestCount)
            {
                bestBoost = r.boosts.Octopus;
                highestCount = currentCount;
            }
        }
    }

    private void ShowNarwhalHint()
    {
        HighlightBoosterToggle(r.boosts.Narwhal);
        foreach (GoalItemType goalItem in r.goalMG.goalItems)
        {
            if (goalItem.numLeft > 0)
            {
                // Flashes one tile only: the first source-fishable tile of the first unfinished
                // goal that has any.
                List<GameObject> tilesOfGoalType = TileUtil.AllSourceFishableTilesForGoalType(goalItem.goalType);
                if (tilesOfGoalType.Count > 0)
                {
                    HighlightTile(tilesOfGoalType[0]);
                    break;
                }
            }
        }
    }

    private void ShowSwordSidewaysHint(List<GameObject> bestRow)
    {
        HighlightBoosterToggle(r.boosts.SwordfishSideways);
        HighlightTiles(bestRow);
    }

    private void ShowSwordUpwardsHint(Transform bestColumn)
    {
        HighlightBoosterToggle(r.boosts.SwordfishUpwards);
        // Flashes every tile in the chosen column.
        foreach (Transform tileT in bestColumn)
        {
            HighlightTile(tileT.gameObject);
        }
    }

    private void ShowOctopusHint(List<GameObject> octosBestGoals)
    {
        HighlightBoosterToggle(r.boosts.Octopus);
        HighlightTiles(octosBestGoals);
    }

    private List<GameObject> BestSwordfishRow()
    {
        Transform firstColumn = null;
        // Empty columns are skipped. firstColumn ends up holding a tile: the last child of
        // whichever column has the lowest such tile.
        foreach (Transform colT in r.levelLoader.baseT)
        {
            if (colT.childCount > 0)
            {
                Transform firstTileTransform = colT.GetChild(colT.childCount - 1);
                if (firstColumn)
                {
                    if (firstTileTransform.position.y < firstColumn.position.y)
                    {
                        firstColumn = firstTileTransform;
                    }
                    else { continue; }
                }
                else
                {
                    firstColumn = firstTileTransform;
                }
            }
        }
        List<GameObject> bestRow = new List<GameObject>();
        int highestCurrentCount = 0;
        // Tries ten rows starting at that tile's position, with each row's position found by
        // LayoutUtil.PosN from i.
        for (int i = 0; i < 10; i++)
        {
            List<GameObject> tilesInBox = TileUtil.AllTilesInBox(LayoutUtil.PosN(firstColumn.position, i), boxRow);
            int currentCount = FishableGoalsIn(tilesInBox).Count;
            bool bestRowHasBoosterableTile = AtLeastOneSwordfishBoosterableTile(tilesInBox);
            // A row only counts if the swordfish booster can target at least one of its tiles. On
            // a tie the lower i is kept, and if no row qualifies an empty list comes back, which
            // then scores 0.
            if (currentCount > highestCurrentCount && bestRowHasBoosterableTile)
            {
                bestRow = tilesInBox;
                highestCurrentCount = currentCount;
            }
        }
        return bestRow;
    }

    private Transform BestSwordfishColumn()
    {
        Transform bestColumn = null;
        int highestCurrentCount = 0;
        // Returns null if no column qualifies. FishableGoalsInTransform treats null as zero goals,
        // so CheckSwordUpwards then never picks it.
        foreach (Transform colT in r.levelLoader.baseT)
        {
            int currentCount = FishableGoalsInTransform(colT).Count;
            bool bestColumnHasBoosterableTile = AtLeastOneSwordfishBoosterableTile(colT);
            if (currentCount > highestCurrentCount && bestColumnHasBoosterableTile)
            {
                bestColumn = colT;
                highestCurrentCount = currentCount;
            }
        }
        return bestColumn;
    }

    private List<GameObject> OctosBestMatchableGoals(out int targetsCount)
    {
        GoalType bestGoalType = null;
        int highestNumLeft = 0;
        targetsCount = 0;
        foreach (GoalItemType goalItem in r.goalMG.goalItems)
        {
            if (r.goalTypes.GoalTypeIsColoredMatchable(goalItem.goalType))
            {
                // Capped by the source-fishable tiles on the board. For example, 5 left with 3
                // tiles gives 3, and a finished goal with 0 left can never win.
                int realNumLeft = Mathf.Min(goalItem.numLeft, TileUtil.AllSourceFishableTilesForGoalType(goalItem.goalType).Count);
                if (realNumLeft > highestNumLeft)
                {
                    targetsCount = realNumLeft;
                    highestNumLeft = realNumLeft;
                    bestGoalType = goalItem.goalType;
                }
            }
        }
        // Fetches the tile list again for the winning goal type; only the count was kept during
        // the loop.
        return TileUtil.AllSourceFishableTilesForGoalType(bestGoalType);
    }

    private bool AtLeastOneNarwhalableGoal()
    {
        foreach (GoalItemType goalItem in r.goalMG.goalItems)
        {
            if (goalItem.numLeft > 0)
            {
                if (TileUtil.AllSourceFishableTilesForGoalType(goalItem.goalType).Count > 0) { return true; }
            }
        }

        return false;
    }

    /// <summary>
    /// Row scans count only fishable goal tiles, while column scans below also count mermaid goals.
    /// </summary>
    private List<GameObject> FishableGoalsIn(List<GameObject> tiles)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (GameObject tile in tiles)
        {
            AddTileIfCurrentFishableGoal(list, tile);
        }
        return list;
    }

    private List<GameObject> FishableGoalsInTransform(Transform colT)
    {
        List<GameObject> list = new List<GameObject>();
        if (colT == null) { return list; }
        foreach (Transform tileT in colT)
        {
            AddTileIfCurrentFishableGoal(list, tileT.gameObject);
            AddTileIfCurrentMermaidGoal(list, tileT.gameObject);
        }
        return list;
    }

    /// <summary>
    /// A tile counts in two ways. Either its goal type is fishable and that type's product is a
    /// current goal, or Bubble is a current goal and the tile is a colored-matchable goal with a
    /// bubble at its position.
    /// </summary>
    private void AddTileIfCurrentFishableGoal(List<GameObject> tiles, GameObject tile)
    {
        // for goal tiles, see if the tiles product is a current goal
        GoalTile tileGoal = null;
        GoalType tileProductType = null;
        tileGoal = tile.GetComponent<GoalTile>();
        if (tileGoal) { tileProductType = r.goalTypes.GoalTypeProductForGoalTile(tileGoal.goalType); }
        if (tileProductType != null && tileGoal.goalType.Fishable && r.goalMG.IsCurrentGoal(tileProductType))
        {
            tiles.Add(tile);
        }
        else if (tileGoal && r.goalMG.IsCurrentGoal(r.goalTypes.Bubble) && r.goalTypes.GoalTypeIsColoredMatchable(tileGoal.goalType) && TileUtil.BubbleAt(tile.transform.position) != null)
        {
            tiles.Add(tile);
        }
    }

    private void AddTileIfCurrentMermaidGoal(List<GameObject> tiles, GameObject tile)
    {
        // otherwise see if the tile itself is a current goal
        if (tile.name.Contains("Mermaid"))
        {
            GoalTile tileGoal = tile.GetComponent<GoalTile>();
            if (tileGoal && r.goalMG.IsCurrentGoal(tileGoal.goalType))
            {
                tiles.Add(tile);
            }
        }
    }

    private void HighlightTile(GameObject tile)
    {
        // A missing or destroyed tile is ignored.
        if (!tile) { return; }
        glower = tile.GetComponent<Glowable>();
        // Adds the component on first use, so later hints on the same tile reuse it.
        if (!glower) { glower = tile.AddComponent<Glowable>(); }
        if (glower) { glower.FlashFor(5); }
    }

    private void HighlightTiles(List<GameObject> tiles)
    {
        foreach (GameObject tile in tiles)
        {
            HighlightTile(tile);
        }
    }

    private void HighlightBoosterToggle(BoostType type)
    {
        float bounceDuration = 3;
        hub.ToggleOfType(type).Highlight(bounceDuration);
    }

    /// <summary>
    /// Both overloads stop at the first tile the SwordfishBoosterable check on boosters[0] accepts.
    /// This one takes a row list and the other takes a column Transform.
    /// </summary>
    private bool AtLeastOneSwordfishBoosterableTile(List<GameObject> tiles)
    {
        foreach (GameObject tile in tiles)
        {
            if (r.boosterHub.boosters[0].SwordfishBoosterable(tile)) { return true; }
        }
        return false;
    }

    private bool AtLeastOneSwordfishBoosterableTile(Transform column)
    {
        foreach (Transform tileT in column)
        {
            if (r.boosterHub.boosters[0].SwordfishBoosterable(tileT.gameObject)) { return true; }
        }
        return false;
    }
}
