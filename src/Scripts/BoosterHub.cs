/*
 * Gathers the BoosterToggle children and locks or unlocks each one from the player's highest
 * scored level. It hands a tapped tile to whichever toggle is switched on and queues an unlock
 * dialog when a finished level reaches a boost's unlock level. Init must run first: it sets refs
 * and subscribes to LevelLoader.OnLoaded and WinLose.OnNewLevelCompleted. BoosterHints relies on
 * the list order here to index boosters.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoosterHub : MonoBehaviour
{
    private GlobalRefs r;
    public TrayAnimation trayAnimation;

    /// <summary>
    /// Set by CheckForNewBoosterUnlocked and read later, when the dialog queue calls
    /// ShowBoosterUnlockedDialog.
    /// </summary>
    private BoostType boostRecentlyUnlocked;

    /// <summary>
    /// Filled in hierarchy order, so each index follows the order of the child toggles.
    /// </summary>
    [System.NonSerialized] public List<BoosterToggle> boosters = new List<BoosterToggle>();

    //=====================================================

    public void Init()
    {
        SetRefs();
        LevelLoader.OnLoaded += SetBoosterAvailability;
        WinLose.OnNewLevelCompleted += CheckForNewBoosterUnlocked;
    }

    //=====================================================

    private void SetRefs()
    {
        r = Util.GlobalRefs();
        // Filled only when empty, so repeated Init calls do not add duplicates.
        if (boosters.Count < 1)
        {
            foreach (Transform child in transform)
            {
                BoosterToggle bt = child.GetComponent<BoosterToggle>();
                if (bt) { boosters.Add(bt); }
            }
        }
        if (!trayAnimation)
        {
            trayAnimation = GetComponent<TrayAnimation>();
        }
    }

    public bool TryActivateBooster(GameObject tileGO)
    {
        foreach (var bt in boosters)
        {
            // Only the first toggle that is on receives the tile. A false return means no booster
            // is selected.
            if (bt.toggle.isOn)
            {
                bt.ActivateBoost(tileGO);
                return true;
            }
        }

        return false;
    }

    public bool AnyBoosterIsSelected()
    {
        foreach (var bt in boosters)
        {
            if (bt.toggle.isOn) { return true; }
        }

        return false;
    }

    public void SetBoosterAvailability()
    {
        foreach (var bt in boosters)
        {
            // For example, with highest scored level 4 the next level is 5, so boosts unlocked at
            // level 5 or lower are usable.
            if (r.score.HighestScoredLevel() + 1 >= bt.BoostType().UnlockedAtLevel)
            {
                bt.Unlock();
            }
            else
            {
                bt.Lock();
            }
        }
    }

    public void CheckForNewBoosterUnlocked()
    {
        int nextLevelIndex = r.score.HighestScoredLevel() + 1;
        foreach (var bt in boosters)
        {
            // Only a boost unlocking exactly at the next level matches. If several match, a dialog
            // is enqueued for each, but the field keeps only the last.
            if (nextLevelIndex == bt.BoostType().UnlockedAtLevel)
            {
                boostRecentlyUnlocked = bt.BoostType();
                r.dialogMG.EnqueueAndTryShowMapOnlyDialog(ShowBoosterUnlockedDialog, false);
            }
        }
    }

    public void ShowBoosterUnlockedDialog()
    {
        if (boostRecentlyUnlocked == null) { return; }
        BoosterUnlockedDialog bud = r.dialogMG.LoadDialog("BoosterUnlockedDialog").GetComponent<BoosterUnlockedDialog>();
        bud.SetupAndShow(boostRecentlyUnlocked);
    }

    public void ShowTestBoosterUnlockedDialog()
    {
        BoosterUnlockedDialog bud = r.dialogMG.LoadDialog("BoosterUnlockedDialog").GetComponent<BoosterUnlockedDialog>();
        bud.SetupAndShow(r.boosts.RandomInLevelBoost());
    }

    public BoosterToggle ToggleOfType(BoostType type)
    {
        foreach (var toggle in boosters)
        {
            if (toggle.BoostType() == type) { return toggle; }
        }

        return null;
    }

    public void ShowBoostPopFX(Transform targetTileT, Vector2 impactVector, Color? pulseColor = null)
    {
        // The effect is placed at the tile and parented to the tile's grandparent. The pulse color
        // defaults to white.
        GameObject popFXGO = r.objectsPool.CreateAndSet(r.prefabs.boostPopFX, targetTileT.position, targetTileT.parent.parent);
        if (pulseColor == null) { pulseColor = Color.white; }
        var main = popFXGO.transform.Find("Pulse").GetComponent<ParticleSystem>().main;
        main.startColor = new ParticleSystem.MinMaxGradient((Color)pulseColor);
        r.mapCamera.PlayCameraShakeAnim(impactVector);
    }

    //===============
    // for when we move off the level board view
    public void MovedOut()
    {
        // Boosters are left as they are while a level is in play.
        if (r.winLose.LevelIsInPlay()) { return; }
        ToggleOffAllBoosters();
    }

    private void ToggleOffAllBoosters()
    {
        foreach (BoosterToggle boosterToggle in boosters)
        {
            if (boosterToggle.toggle.isOn)
            {
                boosterToggle.TurnOffToggle();
            }
        }
    }
}
