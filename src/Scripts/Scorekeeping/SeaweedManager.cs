/*
 * Grows seaweed on the board after moves. It subscribes to the static MovesManager.OnMoved event
 * in Awake and unsubscribes in OnDestroy. After each move that leaves seaweed on the board while
 * the level is in play, one new seaweed tile grows, unless SeaweedCleared was called since the
 * previous move. Growth first fills a random empty slot next to a random seaweed. Failing that, it
 * overgrows an available neighbouring matchable: seaweed takes that tile's place at once, the old
 * tile is destroyed a third of a second later, and the growth counts toward the Seaweed goal.
 */
using System.Collections.Generic;
using UnityEngine;

public class SeaweedManager : MonoBehaviour
{
    GlobalRefs r;

    void Awake()
    {
        SetRefs();
        MovesManager.OnMoved += this.CheckAddSeaweedTile;
    }

    void OnDestroy()
    {
        MovesManager.OnMoved -= this.CheckAddSeaweedTile;
    }

    void SetRefs()
    {
        r = Util.GlobalRefs();
    }
    bool seaweedWasCleared;
    public void SeaweedCleared()
    {
        seaweedWasCleared = true;
    }

    public void CheckAddSeaweedTile()
    {
        if (AllSeaweedOnBoard().Count == 0) return;

        // These early returns leave seaweedWasCleared set, so a clear is still remembered for the
        // next move.
        if (!r.winLose.LevelIsInPlay()) return;

        if (!seaweedWasCleared)
        {
            TryAddSeaweedTile();
        }
        // Cleared on every move that reaches here, so one clear blocks growth for a single move
        // only.
        seaweedWasCleared = false;
    }

    void TryAddSeaweedTile()
    {
        List<Seaweed> seaweedList = AllSeaweedOnBoard();
        Util.Shuffle(seaweedList); // so consistent position to corner isn't favored

        foreach (var seaweed in seaweedList)
        {
            var nearby = seaweed.NearbyEmptySlots();

            if (nearby.Count > 0)
            {
                Util.Shuffle(nearby); // so consistent slot next to corner isn't favored
                // Filling an empty slot does not report a Seaweed goal; only overgrowing a tile
                // does.
                InsertSeaweedAtSlot(nearby[0].transform);
                return;
            }
        }

        foreach (var seaweed in seaweedList)
        {
            var nearbyMatchables = seaweed.NearbyMatchables();

            if (nearbyMatchables.Count > 0)
            {
                Util.Shuffle(nearbyMatchables); // so consistent tile next to corner isn't favored
                Matchable m = nearbyMatchables[0];
                // Only the first shuffled neighbour is tried; if it is not available, the search
                // moves on to the next seaweed.
                if (m && m.Available())
                {
                    Vector3 tilesPos = m.transform.position;
                    OvergrowTileWithSeaweed(m.transform);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// FIFO queue of tiles waiting for destruction; each delayed Invoke removes the oldest entry,
    /// which lines up with call order because every call uses the same delay.
    /// </summary>
    Queue<GameObject> overgrownTileToDestroy = new Queue<GameObject>();
    public GameObject OvergrowTileWithSeaweed(Transform transToReplace)
    {
        SetRefs();
        GameObject seaweed = r.tileCreator.CreateGO(
          r.prefabs.tileSeaweedGrow,
          transToReplace.parent,
          transToReplace.position,
          -1
        );
        // Seaweed takes over the replaced tile's place among its siblings, and the old tile moves
        // to the grandparent and is tagged OffBoard so it is no longer part of the column.
        seaweed.transform.SetSiblingIndex(transToReplace.GetSiblingIndex());
        transToReplace.SetParent(transToReplace.transform.parent.parent);
        transToReplace.tag = "OffBoard";
        overgrownTileToDestroy.Enqueue(transToReplace.gameObject);
        Invoke("DestroyOvergrownTileAndReport", .33f);

        return seaweed;
    }

    void DestroyOvergrownTileAndReport()
    {
        GameObject overgrown = overgrownTileToDestroy.Dequeue();
        GoalTile g = overgrown.GetComponent<GoalTile>();
        if (g && g.bumpShaker)
        {
            g.bumpShaker.FadeOutAndDie();
        }
        else
        {
            Destroy(overgrown);
        }
        ReportSeaweedAdded();
    }

    void ReportSeaweedAdded()
    {
        // Runs only after the delayed destroy, so the goal updates once the old tile is gone.
        r.goalMG.GoalCollected(r.goalTypes.Seaweed);
    }

    void InsertSeaweedAtSlot(Transform slotT)
    {
        Transform column = r.levelLoader.ColumTransOfWorldPos(slotT.position);
        // Chooses the sibling index from the slot's local height, so the new tile falls into the
        // right place in the column's order.
        int siblingIndex = LayoutUtil.SiblingIndexOfLocalY(column, slotT.localPosition.y);
        r.tileCreator.CreateGO(r.prefabs.tileSeaweedGrow, column, slotT.position, siblingIndex);
    }

    List<Seaweed> AllSeaweedOnBoard()
    {
        return new List<Seaweed>(FindObjectsOfType<Seaweed>());
    }
}
