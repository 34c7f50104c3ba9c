/*
 * Handles a match of sand dollars. Dollars that are not yet full size are merged into the first
 * one; the match then counts as a move and scores the number of dollars at the first one's
 * position. Callers must pass a non-empty list, since index 0 is read unconditionally.
 */
using UnityEngine;
using System.Collections.Generic;

public class SandDollarManager : MonoBehaviour
{
    GlobalRefs r;

    List<SandDollar> currentSandDollars;

    void Awake()
    {
        r = Util.GlobalRefs();
    }

    public void MakeMatch(List<SandDollar> dollars)
    {
        currentSandDollars = dollars;
        if (dollars[0].MySize != SandDollar.Size.Full)
        {
            FormBiggerSandDollar(currentSandDollars);
        }

        r.movesMG.UserMadeAMove(true);
        r.score.MatchablesCollected(currentSandDollars.Count, currentSandDollars[0].transform.position);
    }


    void FormBiggerSandDollar(List<SandDollar> dollars)
    {
        Transform endParentT = dollars[0].transform;

        float panning = LayoutUtil.PanForWorldPosition(endParentT.position);
        r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.ShellCollect, 0.25f, panning, 1.25f);

        // Fallables are stopped and locked before any gathering starts, so no dollar is still
        // moving when it is pulled to the first one's transform.
        foreach (SandDollar dollar in dollars)
        {
            if (dollar.goal.fallable)
            {
                dollar.goal.fallable.StopAndLock();
            }
        }

        for (int i = 0; i < dollars.Count; i++)
        {
            dollars[i].goal.gatherable.GatherToTransform(endParentT, true, false, i == 0);
        }
    }

    public void GlowAll(List<SandDollar> dollars)
    {
        foreach (SandDollar s in dollars)
        {
            s.goal.glowable.GlowOn(1f);
        }
    }

    public void UnGlowAll(List<SandDollar> dollars)
    {
        foreach (SandDollar s in dollars)
        {
            s.goal.glowable.NormalBrightness();
        }
    }
}
