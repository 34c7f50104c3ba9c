/*
 * Lets a matched tile set off reactions in the goal tiles around it and in a bubble on its own
 * cell. TryCollectReactions refreshes the shared nearbyGoalTiles list for the current position and
 * then makes four passes over it: weak tiles, same-colour weak tiles, traps holding a same-colour
 * matchable, and rainbow stars given this tile's colour. Collected only handles a bubble at this
 * tile's position. The colour passes depend on the Colorable cached in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// MatchReact is a component added to a match tile, so that on match, anything nearby the tile can be collected if it needs to be.
/// </summary>
public class MatchReact : MonoBehaviour
{

    /// <summary>
    /// This is the colour compared against nearby tiles in the colour passes. It is read once in
    /// Awake.
    /// </summary>
    Colorable colorable;
    BumpShakeAnimation bumpShake;
    /// <summary>
    /// One list is reused across matches and passed to TileUtil.UpdateNearbyGoalTiles on each call,
    /// instead of a new list being made per match.
    /// </summary>
    List<GoalTile> nearbyGoalTiles = new List<GoalTile>();

    // Use this for initialization
    void Awake()
    {
        colorable = GetComponent<Colorable>();
    }


    public void TryCollectReactions(){
        TileUtil.UpdateNearbyGoalTiles(nearbyGoalTiles, transform.position);
        TryCollectNearbyWeak(nearbyGoalTiles);
        TryCollectNearbyColorWeak(nearbyGoalTiles);
        TryCollectNearbyTrapped(nearbyGoalTiles);
        TryCollectNearbyRainbowStars(nearbyGoalTiles);
    }

    public void Collected(){
        TryCollectBubble();
    }

    void TryCollectBubble(){
        var bubGO = TileUtil.BubbleAt(transform.position);
        if (bubGO){
            var bubGT = bubGO.GetComponent<GoalTile>();
            if (bubGT){
                bubGT.CollectNow();
            }
        }
    }

    /// <summary>
    /// Try to collect nearby weak tiles (Seaweed and others)
    /// </summary>
    /// <param name="goalTiles"></param>
    void TryCollectNearbyWeak(List<GoalTile> goalTiles)
    {
        foreach (GoalTile gT in goalTiles)
        {
            if (gT.nearbyWeak)
            {
                gT.CollectNow();
            }
        }
    }

    /// <summary>
    /// A trap is collected only when the matchable sharing its cell has this tile's colour. For
    /// example, a red match frees a trapped red piece but leaves a trapped blue one in place.
    /// </summary>
    void TryCollectNearbyTrapped(List<GoalTile> goalTiles)
    {
        foreach (GoalTile tile in goalTiles)
        {
            var trapGo = TileUtil.TrapAt(tile.transform.position);
            if (trapGo)
            {
                var hookedTile = TileUtil.MatchableAt(tile.transform.position);
                if (hookedTile && hookedTile.Color() == colorable.color)
                {
                    trapGo.GetComponent<GoalTile>().CollectNow();
                }
            }
        }
    }

    void TryCollectNearbyColorWeak(List<GoalTile> goalTiles){
        foreach (GoalTile tile in goalTiles){
            if (tile.nearbyColorWeak && tile.colorable && tile.colorable.color == colorable.color){
                tile.CollectNow();
            }
        }
    }

    /// <summary>
    /// This pass applies no colour test of its own. It hands each nearby rainbow star this tile's
    /// colour and leaves the decision to RainbowStar.TryToCollect.
    /// </summary>
    void TryCollectNearbyRainbowStars(List<GoalTile> goalTiles){
        foreach (GoalTile tile in goalTiles){
            var rainbow = tile.GetComponent<RainbowStar>();
            if (rainbow){
                rainbow.TryToCollect(colorable.color);
            }
        }
    }
}
