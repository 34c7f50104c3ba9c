using System;
using UnityEngine;

// the map's button for the prize wheel: one free spin a day
public class PrizeWheelButton : MonoBehaviour
{
    GlobalRefs r;
    readonly string lastSpinDateKey = "prizeWheelLastSpinDate";

    // no spin claimed yet today
    public bool Refreshed
    {
        get
        {
            SetRefs();
            return !r.saveLoad.KeyExists(lastSpinDateKey) || r.saveLoad.LoadDateTime(lastSpinDateKey).Date < DateTime.Today;
        }
    }

    void SetRefs()
    {
        if (!r) { r = Util.GlobalRefs(); }
    }

    // the wheel spins when refreshed; spent, it says so (or offers a video spin)
    public void ButtonClicked()
    {
        SetRefs();
        r.dialogMG.LoadDialog("PrizeWheelDialog").GetComponent<PrizeWheelDialog>().ShowDialog(Refreshed);
    }

    public void PrizeClaimed()
    {
        SetRefs();
        r.saveLoad.SaveDateTime(lastSpinDateKey, DateTime.Now);
    }
}
