/*
 * Builds the boost definitions once in Awake: three pre-level boosts, five in-level boosts and two
 * partial swordfish variants, with sprites from the shared global references and prices from
 * Costs, exposed as read-only properties. The list methods build fresh lists of these instances on
 * each call, the random pickers index into those lists, and BoostIsPreLevel sorts boosts by
 * comparing them against the stored instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boosts : MonoBehaviour 
{
    private GlobalRefs r;

    public BoostType ExtantFish;

    public BoostType PreLevelSwordfish { get; private set; }
    public BoostType PreLevelPuffer { get; private set; }
    public BoostType PreLevelOctopus { get; private set; }
    public BoostType Narwhal { get; private set; }
    public BoostType SwordfishSideways { get; private set; }
    public BoostType SwordfishUpwards { get; private set; }
    public BoostType SwordfishSidewaysPartial { get; private set; }
    public BoostType SwordfishUpwardsPartial { get; private set; }
    public BoostType Octopus { get; private set; }
    public BoostType RainbowFish { get; private set; }

    /// <summary>
    /// r must be set before InitializeBoosts because every constructor call there reads sprites
    /// from it; until Awake runs, all boost properties are null.
    /// </summary>
    private void Awake()
    {
        r = Util.GlobalRefs();
        InitializeBoosts();
    }

    /// <summary>
    /// Pre-level boosts pass null for the instruction list and give an indicator sprite, while
    /// in-level boosts pass a list of tap instructions and null for the indicator; Rainbow Fish has
    /// two instruction steps.
    /// </summary>
    private void InitializeBoosts()
    {
        PreLevelSwordfish = new BoostType(r.sprites.SwordfishSideways, r.sprites.SwordfishSwimming2x, new Color(0.25f, 0.35f, 0.75f), Costs.prelevelSwordfishCost, "MFplsfc", "Swordfish", "Breaks all shells in a row or column!", null, 6, r.sprites.SwordfishIndicator);

        PreLevelPuffer = new BoostType(r.sprites.Puffer, r.sprites.PufferSwimming, new Color(0.8f, 0.5f, 0.5f), Costs.prelevelPufferCost, "MFplpfc", "Puffer", "Breaks all shells around!", null, 6, r.sprites.PufferIndicator);

        PreLevelOctopus = new BoostType(r.sprites.OctopusMulticolor, r.sprites.OctopusSwimming, new Color(0.5f, 0.5f, 0.5f), Costs.prelevelOctopusCost, "MFplopc", "Octopus", "Zaps all shells of the same color!", null, 6, r.sprites.OctopusIndicator);

        Narwhal = new BoostType(r.sprites.NarwhalIdle, r.sprites.NarwhalSwimming, new Color(0.25f, 0.35f, 0.65f), Costs.narwhalCost, "MFnwc", "Narwhal", "Breaks one shell",
            new List<string> { "Tap the shell you want to break!" }, 8, null);

        SwordfishSideways = new BoostType(r.sprites.SwordfishSideways, r.sprites.SwordfishSwimming2x, new Color(0.25f, 0.35f, 0.75f), Costs.swordfishSidewaysCost, "MFsfsc", "Swordfish Sideways", "Breaks all shells in a row!",
            new List<string> { "Tap a shell in the row you want to break!" }, 12, null);

        SwordfishUpwards = new BoostType(r.sprites.SwordfishUpwards, r.sprites.SwordfishSwimming2x, new Color(0.25f, 0.35f, 0.75f), Costs.swordfishUpwardsCost, "MFsfuc", "Swordfish Upwards", "Breaks all shells in a column!",
            new List<string> { "Tap a shell in the colum you want to break!" }, 19, null);

        // The partial variants are built from the full swordfish boosts, so they must come after
        // them; neither list method includes them, so the random pickers never return them.
        SwordfishSidewaysPartial = new BoostType(SwordfishSideways);
        SwordfishUpwardsPartial = new BoostType(SwordfishUpwards);

        Octopus = new BoostType(r.sprites.OctopusMulticolor, r.sprites.OctopusSwimming, new Color(0.5f, 0.5f, 0.5f), Costs.octopusCost, "MFopc", "Octopus", "Breaks all shells of the same color!",
            new List<string> { "Tap a shell with the color you want to clear!" }, 25, null);

        RainbowFish = new BoostType(r.sprites.RainbowFishIdle, r.sprites.RainbowFishSwimming, new Color(0.5f, 0.5f, 0.5f), Costs.rainbowFishCost, "MFrfc", "Rainbow Fish", "Changes one shell to any color!",
            new List<string> { "Tap any shell to change its color!", "Now select the color you want!" }, 33, null);
    }

    /// <summary>
    /// True only for the three PreLevel instances; the in-level Swordfish and Octopus share sprites
    /// with them but are separate objects and return false.
    /// </summary>
    public bool BoostIsPreLevel(BoostType boost)
    {
        return boost == PreLevelSwordfish || boost == PreLevelPuffer || boost == PreLevelOctopus;
    }

    public List<BoostType> AllInLevelBoosts()
    {
        return new List<BoostType>
        {
            Narwhal,
            SwordfishSideways,
            SwordfishUpwards,
            Octopus,
            RainbowFish
        };
    }

    public List<BoostType> AllBoosts()
    {
        return new List<BoostType>
        {
            PreLevelSwordfish,
            PreLevelPuffer,
            PreLevelOctopus,
            Narwhal,
            SwordfishSideways,
            SwordfishUpwards,
            Octopus,
            RainbowFish
        };
    }

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so with five in-level boosts the index is
    /// 0 to 4; the list is built once for the count and once more for the lookup.
    /// </summary>
    public BoostType RandomInLevelBoost()
    {
        int index = Random.Range(0, AllInLevelBoosts().Count);
        return AllInLevelBoosts()[index];
    }

    public BoostType RandomBoost()
    {
        int index = Random.Range(0, AllBoosts().Count);
        return AllBoosts()[index];
    }
}
