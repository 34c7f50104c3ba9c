using UnityEngine;

// The boosters' part of the start: the in-level booster tray's toggles, the paint palette and the
// booster dialogs ("Dialogs/BuyBoostDialog", "Dialogs/BoosterUnlockedDialog").
public static class Boosters
{
    // the toggles of the in-level booster tray ("BoosterTray")
    public static void Tray(Transform trayT)
    {
    }

    public static GameObject Dialog(string name)
    {
        return null;
    }
}
