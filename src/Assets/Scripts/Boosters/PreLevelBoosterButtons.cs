/*
 * Gathers the BoosterToggle components on this object's direct children. It locks or unlocks each
 * one for a level and hands the boost types of the toggles that are on to r.preLvBoosterMG. Both
 * public methods fill the refs and the list first, so either one can be called first.
 */
using UnityEngine;
using System.Collections.Generic;

// the level start dialog's toggles for the pre-level swordfish, puffer and octopus
public class PreLevelBoosterButtons : MonoBehaviour
{
    GlobalRefs r;
    List<BoosterToggle> toggles = new List<BoosterToggle>();

    void SetRefs()
    {
        // The list is built only once, guarded by r, so children added after the first call are
        // never picked up.
        if (!r)
        {
            r = Util.GlobalRefs();
            foreach (Transform child in transform)
            {
                BoosterToggle bt = child.GetComponent<BoosterToggle>();
                if (bt) toggles.Add(bt);
            }
        }
    }

    public void SetBoosterAvailability(int levelNumber)
    {
        SetRefs();
        foreach (BoosterToggle bt in toggles)
        {
            // The comparison includes the unlock level itself: a boost unlocked at 5 is open on
            // level 5 and locked on 4.
            if (levelNumber >= bt.BoostType().UnlockedAtLevel) bt.Unlock();
            else bt.Lock();
        }
    }

    public void SendChosenBoostersToMG()
    {
        SetRefs();
        List<BoostType> chosen = new List<BoostType>();
        foreach (BoosterToggle bt in toggles)
        {
            if (bt.toggle.isOn) chosen.Add(bt.BoostType());
        }
        r.preLvBoosterMG.CreateBoostsOnLevelLoad(chosen);
    }
}
