/*
 * Describes one reward: a coin amount, a boost with a count, or an energy grant, each with an icon
 * and a display name. Each kind has its own constructor, and a general constructor takes every
 * field when a stored prize config is loaded.
 */
using UnityEngine;

// Prize is used in kraken/end level rewards
public class Prize
{
	public enum Type { Coin, Boost, Energy }

    // Coins prize
    public Prize(int newCoinsCount, Sprite newPrizeIcon, string newPrizeName = "Coins")
    {
        // For coin prizes PrizeBoost stays null and FullEnergy stays false.
        PrizeType = Prize.Type.Coin;
        PrizesCount = newCoinsCount;
        PrizeIcon = newPrizeIcon;
        PrizeName = newPrizeName;
    }

    // Boost prize
    public Prize(BoostType newPrizeBoost, int count)
    {
        PrizeType = Prize.Type.Boost;
        PrizesCount = count;
        PrizeBoost = newPrizeBoost;
        // The icon and name are read from the boost, so newPrizeBoost must not be null.
        PrizeIcon = PrizeBoost.Icon;
        PrizeName = PrizeBoost.BoostName;
    }

    // Energy prize
    public Prize(string newPrizeName, Sprite newPrizeIcon, bool newFullEnergy = false, int newEnergyCount = 0)
    {
        PrizeType = Prize.Type.Energy;
        PrizeIcon = Util.GlobalRefs().sprites.LivesIcon; 
        PrizeName = newPrizeName;
        FullEnergy = newFullEnergy;
        // For energy prizes the count defaults to 0, which fits a prize that only uses FullEnergy.
        PrizesCount = newEnergyCount;
    }

    // Constructor for loading a prize config
    public Prize(Prize.Type newPrizeType, Sprite newPrizeIcon, string newPrizeName, int newPrizesCount,
        BoostType newPrizeBoost = null, bool newFullEnergy = false)
    {
        PrizeType = newPrizeType;
        PrizeIcon = newPrizeIcon;
        PrizeName = newPrizeName;
        PrizeBoost = newPrizeBoost;
        PrizesCount = newPrizesCount;
        FullEnergy = newFullEnergy;
    }

    public Prize.Type PrizeType { get; set; }
    public int PrizesCount { get; set; }
    public Sprite PrizeIcon { get; set; }
    public string PrizeName { get; set; }
    public BoostType PrizeBoost { get; set; }
    public bool FullEnergy { get; set; }
}
