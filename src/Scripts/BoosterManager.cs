using Firebase.Analytics;
using UnityEngine;

public class BoosterManager : MonoBehaviour
{
    private GlobalRefs r;

    //=====================================================

    private void Awake()
    {
        r = Util.GlobalRefs();
    }

    private void Start()
    {
        TryLoadBoosterCounts();
        WinLose.OnNewLevelCompleted += CheckForNewlyUnlockedBoost;
    }

    //=====================================================

    private void TryLoadBoosterCounts()
    {
        foreach (var boost in r.boosts.AllBoosts())
        {
            boost.Count = r.saveLoad.LoadInt(boost.CountKey);
        }
    }

    public bool TryBuyBoost(BoostType boostType)
    {
        // if player can afford boost, spend the coins and add the boosts
        if (r.currencyManager.CanAffordToSpend(boostType.Cost))
        {
            r.currencyManager.TrySpendCurrency(boostType.Cost);
            AddBoosts(boostType, 3);
            r.splitTesting.TryLogEventWithTestingParams("Bought3Boosts");
            FirebaseAnalytics.LogEvent("Bought3BoostsForHC");
            return true;
        }
        // if player can't afford this type of boost, show the buycoins dialog instead
        else
        {
            r.dialogMG.ShowBuyCoinsDialog();
            return false;
        }
    }

    public void SaveAndUpdateBoosterCounts()
    {
        foreach (var boost in r.boosts.AllBoosts())
        {
            r.saveLoad.SaveInt(boost.CountKey, boost.Count);
        }
        // need to refresh all the toggles
        var toggles = FindObjectsOfType<BoosterToggle>();
        foreach (var toggle in toggles)
        {
            toggle.UpdateCountText();
        }
    }

    public void UsedOneBoost(BoostType type)
    {
        type.Count--;
        SaveAndUpdateBoosterCounts();
    }

    public void AddBoosts(BoostType type, int count)
    {
        type.Count += count;
        SaveAndUpdateBoosterCounts();
    }

    public void CheckForNewlyUnlockedBoost()
    {
        int nextLevelIndex = r.score.HighestScoredLevel() + 1;
        foreach (var boost in r.boosts.AllBoosts())
        {
            // look at boosts one-by-one, see if we should give the player free boosts for the level he's up to at the moment
            if (boost.UnlockedAtLevel == nextLevelIndex && boost.Count == 0) { AddBoosts(boost, 3); }
        }
    }
}
