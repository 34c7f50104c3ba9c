/*
 * Holds one booster's icons, trail color, price, owned count, name, description, instruction lines
 * and unlock level. The copy constructor makes a shallow duplicate: the sprites and the
 * instructions list are shared with the source, not cloned.
 */
using System.Collections.Generic;
using UnityEngine;

// To be able to serialize complex data to and from PlayerPrefs
public class BoostType
{
    /// <summary>
    /// Count is not a parameter here, so it starts at 0; only the copy constructor carries an
    /// existing count over.
    /// </summary>
    public BoostType(Sprite icon, Sprite swimmingIcon, Color swimTrailColor, int cost, string countKey, string boostName,
        string description, List<string> instructions, int unlockedAtLevel, Sprite indicatorSprite)
    {
        Icon = icon;
        SwimmingIcon = swimmingIcon;
        SwimTrailColor = swimTrailColor;
        Cost = cost;
        CountKey = countKey;
        BoostName = boostName;
        Description = description;
        Instructions = instructions;
        UnlockedAtLevel = unlockedAtLevel;
        IndicatorSprite = indicatorSprite;
    }

    // Shallow copy constructor
    public BoostType(BoostType newBoost)
    {
        Icon = newBoost.Icon;
        SwimmingIcon = newBoost.SwimmingIcon;
        SwimTrailColor = newBoost.SwimTrailColor;
        Cost = newBoost.Cost;
        Count = newBoost.Count;
        CountKey = newBoost.CountKey;
        BoostName = newBoost.BoostName;
        Description = newBoost.Description;
        // Both boosts hold the same list object, so adding or removing an instruction through the
        // copy also changes the source.
        Instructions = newBoost.Instructions;
        UnlockedAtLevel = newBoost.UnlockedAtLevel;
        IndicatorSprite = newBoost.IndicatorSprite;
    }

    public Sprite Icon { get; set; }
    public Sprite SwimmingIcon { get; set; }
    public Color SwimTrailColor { get; set; }
    public int Cost { get; set; }
    public int Count { get; set; }
    public string CountKey { get; set; }
    public string BoostName { get; set; }
    public string Description { get; set; }
    public int UnlockedAtLevel { get; set; }
    public List<string> Instructions { get; set; }
    public Sprite IndicatorSprite { get; set; }
}
