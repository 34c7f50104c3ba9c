/*
 * Decides whether a level should open with a booster tutorial and shows it. The tutorial text
 * names the boost, an arrow points at that boost's toggle, and the dialog waits until the booster
 * tray is in place. The continue button is hidden for the forced narwhal case.
 */
using UnityEngine;

public class BoosterTutorial : MonoBehaviour
{
    private GlobalRefs r;
    private DialogAnims dialogAnims;

    private Transform targetToggleT;
    private BoostType boostType;

    private void SetRefs()
    {
        if (!r) { r = Util.GlobalRefs(); }
        if (!dialogAnims) { dialogAnims = GetComponent<DialogAnims>(); }
    }

    public bool WantShowBoosterTutorial(int lvNumber)
    {
        SetRefs();
        foreach (var boosterTog in r.boosterHub.boosters)
        {
            if (WantShowTutorialForTog(lvNumber, boosterTog.BoostType())) { return true; }
        }
        return false;
    }

    private bool WantShowTutorialForTog(int lvNumber, BoostType bType)
    {
        // For example, with highest scored level 6, lvNumber 7 and a boost unlocking at 7 with a
        // count of 3, this returns true. Replaying an old level or having zero boosts returns
        // false.
        if (lvNumber == bType.UnlockedAtLevel && lvNumber == r.score.HighestScoredLevel() + 1 && bType.Count > 0)
        {
            return true;
        }

        return false;
    }

    public void TryShowTutorial(int lvNumber)
    {
        SetRefs();
        foreach (var boosterTog in r.boosterHub.boosters)
        {
            if (WantShowTutorialForTog(lvNumber, boosterTog.BoostType()))
            {
                // If several boosts match, each one runs, and the last one sets the text and arrow
                // target.
                ShowTutorial(boosterTog, lvNumber);
            }
        }
    }

    private void ShowTutorial(BoosterToggle bTog, int levelNumber)
    {
        boostType = bTog.BoostType();
        r.lvTuts.UpdateText(boostType.BoostName + " " + boostType.Description);
        targetToggleT = bTog.transform;
        ShowAfterTrayAnimDone();
        SetForceTutorialState(levelNumber);
    }

    private void ShowAfterTrayAnimDone()
    {
        if (r.boosterHub.trayAnimation.IsInShowPos())
        {
            SetupAndShow();
        }
        else
        {
            // Polls every 0.1 seconds by method name until the tray reaches its show position, so
            // renaming this method breaks the retry.
            Invoke("ShowAfterTrayAnimDone", 0.1f);
        }
    }

    private void SetupAndShow()
    {
        r.lvTuts.ShowArrowAtWorldPosition(targetToggleT.position, false);
        dialogAnims.Show(true);
    }

    private void SetForceTutorialState(int levelNum)
    {
        // Forced only when the narwhal count is exactly 3, which is the number of free boosts
        // BoosterManager grants on unlock.
        bool wantForceNarwhalTutorial = levelNum == r.boosts.Narwhal.UnlockedAtLevel && r.boosts.Narwhal.Count == 3;
        if (wantForceNarwhalTutorial) { r.lvTuts.HideContinueButton(); }
        else { r.lvTuts.ShowContinueButton(); }
    }
}
