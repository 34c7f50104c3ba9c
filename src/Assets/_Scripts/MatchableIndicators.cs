/*
 * Marks groups of five or more connected matching tiles with an indicator of the boost that match
 * would earn. Once per second, and after each move while the level is in play, it rebuilds the
 * list of available matchables and works through it group by group. Groups larger than four get
 * the indicator and smaller groups have theirs hidden. All indicators are hidden when the level
 * ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchableIndicators : MonoBehaviour
{
    /// <summary>
    /// Capacity preset to the static maxMatchableCount of 81.
    /// </summary>
    private List<Matchable> allAvailMatchables = new List<Matchable>(maxMatchableCount);
    private List<Matchable> matchingNeighbors;
    private BoostType indicatorType;
    private GlobalRefs r;
    private static int maxMatchableCount = 81;

    private void Awake()
    {
        r = Util.GlobalRefs();
        WinLose.OnLevelOver += HideAllIndicators;
        MovesManager.OnMoved += UpdateIndicators;
    }

    private void OnDestroy()
    {
        WinLose.OnLevelOver -= HideAllIndicators;
        MovesManager.OnMoved -= UpdateIndicators;
    }

    private void Start()
    {
        InvokeRepeating("UpdateIndicators", .5f, 1f);
    }

    private void UpdateIndicators() {
        if (!r.winLose.LevelIsInPlay()) {
            return;
        }
        TileUtil.UpdateAllAvailableMatchables(allAvailMatchables);
        while (allAvailMatchables.Count > 0)
        {
            // Each pass takes the matching group found from the first remaining tile and removes
            // that group's tiles from the list, so they are not processed again this refresh.
            matchingNeighbors = allAvailMatchables[0].AllMatchingMatchables();
            if (matchingNeighbors.Count > 4)
            {
                indicatorType = BoostTypeFromMatchCount(matchingNeighbors.Count);
                foreach (Matchable matchable in matchingNeighbors)
                {
                    //debug because this was showing indicators during moves for a few moves
                    if (!r.movesMG.MoveCurrentlyResolving)
                    {
                        matchable.TryShowFishTileIndicator(indicatorType);
                    }
                    // Tiles are removed even when the indicator is held back during a resolving
                    // move.
                    allAvailMatchables.Remove(matchable);
                }
            }
            else
            {
                // The first tile is removed on its own as well as with its group, so a small group
                // still shrinks the list.
                allAvailMatchables.Remove(allAvailMatchables[0]);
                foreach (Matchable matchable in matchingNeighbors)
                {
                    matchable.HideFishTileIndicator();
                    allAvailMatchables.Remove(matchable);
                }
            }
        }
    }

    private BoostType BoostTypeFromMatchCount(int number) {
        // 5–6 tiles give a swordfish, 7–8 a puffer and 9 or more an octopus. Fewer than 5 returns
        // null, which UpdateIndicators never asks for since it only calls this for groups above 4.
        if (number >= 9) {
            return r.boosts.PreLevelOctopus;
        } else if (number >= 7) {
            return r.boosts.PreLevelPuffer;
        } else if (number >= 5) {
            return r.boosts.PreLevelSwordfish;
        } else {
            return null;
        }
    }

    private void HideAllIndicators(bool levelCompleted = false) {
        // The list is rebuilt before hiding, so the tiles hidden are the ones available at level
        // end.
        TileUtil.UpdateAllAvailableMatchables(allAvailMatchables);
        foreach (Matchable matchable in  allAvailMatchables)
        {
            matchable.HideFishTileIndicator();
        }
    }
}
