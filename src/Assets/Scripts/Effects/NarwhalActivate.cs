/*
 * Runs one narwhal booster strike against a single target tile. SetupTarget must be called first,
 * because it stores the global refs, the target and the BlastWaver that every later method reads.
 * AnimationReachedBreakPoint collects the target, or a goal tile stacked at its position, and then
 * plays a pop effect and a blast wave at the target. AnimationCompleted destroys the effect
 * object. The sound and bump methods only touch the audio player and the target's shaker.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BlastWaver))]
public class NarwhalActivate : MonoBehaviour
{
	GameObject targetTile;
    BlastWaver blastWaver;
    Transform targetParentTrans;
	GlobalRefs r;

	public void SetupTarget(GameObject target, GlobalRefs gRefs)
	{
        r = gRefs;
		targetTile = target;
        blastWaver = GetComponent<BlastWaver>();
	}

	public void AnimationReachedBreakPoint()
	{
        TryCollectTargetTile();
        r.boosterHub.ShowBoostPopFX(targetTile.transform, new Vector2(1,1), null);
        blastWaver.TryPlayBlastWaveEffect(1);
	}

	public void AnimationCompleted()
	{
		Destroy(gameObject);
	}

	public void PlayActivateSound()
	{
		r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.NarwhalActivate, 1, LayoutUtil.PanForWorldPosition(transform.position));
	}

	public void BumpTargetTile()
	{
        var shaker = targetTile.GetComponent<BumpShakeAnimation>();
        if (shaker){
            shaker.PlayMiniBumpAnimation();
        }
	}

    /// <summary>
    /// If the target is itself a goal tile, it is collected. Otherwise the tiles at the target's
    /// position are checked in order, and the first of the first two that is a goal tile is
    /// collected. The second one is only checked when the first is not a goal tile.
    /// </summary>
    public void TryCollectTargetTile()
    {
        var goalT = targetTile.GetComponent<GoalTile>();
        if (goalT)
        {
            goalT.CollectNow();
            return;
        }
        List<GameObject> allTiles = TileUtil.AllTilesAt(targetTile.transform.position);
        goalT = allTiles[0].GetComponent<GoalTile>();
        if (goalT)
        {
            goalT.CollectNow();
        }    
        else if (allTiles.Count > 1){
            goalT = allTiles[1].GetComponent<GoalTile>();
            if (goalT)
            {
                goalT.CollectNow();
            }
        }
    }
}
